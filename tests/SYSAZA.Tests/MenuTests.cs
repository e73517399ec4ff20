using Microsoft.Xna.Framework.Input;
using Xunit;
using static SYSAZA.Tests.GameFixture;

namespace SYSAZA.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        [Fact]
        public void TitleIntroReachesMainMenu()
        {
            ToMainMenu();
            Assert.Equal(2, Get<int>(GameState_Menu.GetInstance(Game), "menuState"));
            Assert.NotNull(Game1.player);
            Assert.Equal("bgMusic_000", Game1.CurrentMusic.Name);
        }
    }
}
