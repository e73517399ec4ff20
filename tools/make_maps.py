#!/usr/bin/env python3
# Writes the shipped level maps src/Maps/<room>.tmx and the ship map src/Maps/ShipMap.tmx in the
# layout Level.cs / Map.cs index by position (see shared/notes/tmx.md). stdlib only.
# Usage: python3 tools/make_maps.py   (run from the project root)
import os

OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src', 'Maps')


def door(n, x, y, to=None):
    # to=None: arrival-only marker (inactive, points at its own room so editor saves never see null)
    return ('door', x, y, [('doorNumber', n), ('nextLevelName', to or '@'), ('active', to is not None)])


def obj(name, x, y, **p):
    return (name, x, y, list(p.items()))


HOLO = obj('NPC_LaurenHologram', 640, 384)


def station(x=512):
    # A hyper-tube station: arriving by tube (door 42) rides down into its tube.
    return (21, 12, 10, [obj('hyperTube', x, 576)], [])


def pipe_room():
    # MTube pulls the player down through the floor to the other pipe room; door 666 is where he rises out of it.
    return (21, 12, 10, [door(0, 128, 576), obj('MTube', 640, 576), door(666, 660, 636)], [])


# room: (width, height, floor row or None, objects, enemies [(name, x, y)], [ceiling value, open right, left column,
#        extra collision runs (row, first column, last column, value)])
ROOMS = {
    'captains-quarters': (21, 12, 10, [door(42, 256, 576), door(1, 1088, 576, 'bridge_v2.tmx')], []),
    'bridge_v2': (21, 12, 10, [door(1, 1088, 576, 'captains-quarters.tmx')], []),
    'game-over-respawn': (21, 12, 8, [door(1, 1088, 448, 'bridge_v2.tmx')], []),
    'captains-quarters-final': (21, 12, 10, [door(0, 640, 576)], []),
    'teaserScene': (22, 24, 23, [door(0, 1280, 1396), door(666, 1280, 1396)], []),
    # Boss_Slime opens the Cocoons as it loses health and, dead, the PillarDoor right of x 1280.
    'boss-room-slime': (28, 12, 9, [door(0, 192, 512), obj('pillarDoor', 1536, 384)] + [
        obj('Cocoon', 320 + 256 * i, 192) for i in range(5)], []),
    # Dialoguer drops the Enforcer in from above (y -200): a one-way ceiling (3) lets it through.
    'boss-room-enforcer': (26, 12, 10, [door(0, 192, 576), HOLO], [], 3),
    # Electro and Lifter stand where EnemyTypes.ReturnEnemy builds them, in one-screen arenas from x 640 (Electro
    # only updates in view). Its column attack fires lightning column i (ceiling to floor) over the player's X band i
    # (200 px from 904).
    'boss-room-electroBot': (30, 12, 10, [door(0, 896, 576), obj('NPC_LaurenHologram', 768, 384)] + [
        obj('lightningColumn', 768 + 200 * i, 184, LCGid=i) for i in range(5)], [('Boss_Electro', 1280, 344)], 1, False, 10),
    'boss-room-commando': (26, 12, 9, [door(0, 192, 512), obj('NPC_LaurenHologram', 640, 320)],
                           [('Boss_Commando', 896, 524)]),
    # The fight runs the belts (still until then) on the floor right at the boss, whose ground smash reaches the
    # belts' top; its ceiling slams jolt the WasteTubes hanging where the debris never falls.
    'boss-room-lifterBot': (30, 12, 10, [door(0, 768, 512), obj('WasteTube', 896, 64), obj('WasteTube', 1152, 64)] + [
        obj('conveyor', 704 + 192 * i, 576, velocityX=0) for i in range(6)], [('Boss_Lifter', 1600, 320)], 1, False, 10),
    'boss-room-teleporter': (26, 12, 10, [door(0, 1216, 576)] + [
        obj('RotatingPlatform', 160 + 288 * i, 320 + 128 * (i % 2 == 0), RPlength=0) for i in range(5)],
        [('Boss_Teleport', 992, 608)]),
    # No floor (lava): the player stands on the platforms Game1.LoadLevel lays at y 896; door 0 is on the second.
    'boss-room-lauren': (20, 16, None, [door(0, 192, 832)], [('Boss_Lauren', 640, -300)]),
    'liftScene-Top': (21, 12, None, [door(0, 256, 444),
                                     obj('beamDoorTrigger', 1152, 416)], []),
    # 11 rows keep the view above y 0, where the SlimeMech spawns (enemies update only in view);
    # its ceiling is one-way (3) so the falling mech passes it.
    'liftScene-MechFight': (20, 11, 8, [door(0, 256, 444),
                                        obj('LiftSceneController', 0, 0)], [], 3),
    'liftScene-Bottom': (21, 12, 8, [door(90, 256, 444)], []),
    # The tram (Game1.LoadLevel) carries the player right past x 1280 into the invisible door to tram-room.
    'tram-start': (26, 12, 10, [door(0, 256, 576), obj('invisibleDoor', 1280, 448, doorNumberID=1,
                                nextLevelNameID='tram-room.tmx', sizeX=128, sizeY=128)], []),
    # No floor and open on the right: the trams carry the player out; door 1 stands on the bottom one.
    'tram-room': (21, 12, None, [door(1, 736, 496), obj('TramSceneController', 0, 0)],
                  [('Boss_Crusher', 96, -400)], 1, True),
    'tram-end': (21, 12, 10, [door(9, 256, 576), obj('hyperTube', 896, 576)], []),
    # Ada's talk (22) opens the tube; closing it from inside moves on to bad-cryoRoom2 (Scripter_Levels).
    'cryoRoom2': (21, 12, 10, [door(0, 128, 576), obj('npc', 384, 576, totalTalks=1, talkP1=22),
                               obj('cryoTube', 768, 556)], []),
    # Dr. Brown's talk (220) ends on trigger 30, which moves the stage on to pre_HeadToLowerDeck.
    'bad-cryoRoom2': (21, 12, 10, [door(0, 768, 576), obj('npc', 1024, 576, totalTalks=1, talkP1=220)], []),
    # Hyper-tube station 3 ("Barracks Room 4"), holding one of each interactive object.
    'barracks-0': (21, 12, 10, [door(0, 128, 576), obj('infoNode', 256, 576, INGid=1, INpages=1),
                                obj('keypad', 400, 608), obj('hyperTube', 512, 576), obj('checkPoint', 640, 616),
                                obj('npc', 768, 576, totalTalks=1, talkP1=403), obj('RecordPlayer', 1024, 576),
                                obj('KickstarterComputer', 1152, 576)], [], 1, False, 0,
                   # a ladder (2) up to a solid ledge on the right, and a one-way platform (3) to drop through
                   [(7, 14, 19, 1), (7, 13, 13, 2), (8, 13, 13, 2), (9, 13, 13, 2), (8, 4, 6, 3)]),
    # Globaler's default regen point (448, 748) stands over this floor: a continue or death reload before any checkpoint.
    'medical-bay': (21, 15, 13, [door(1, 1088, 768, 'bridge_v2.tmx')], []),
    'intro-interior-2-bad-v1': pipe_room(),
    't-extra-1': pipe_room(),
    # At barracks_talkToAdaTyler, walking past x 690 runs Tyler's talk (667), whose last line throws the grenades
    # (Dialoguer trigger 14) from x 950 down onto the player. Its door leads to barracks-0.
    'barracks-prison-1': (21, 12, 8, [door(0, 128, 448, 'barracks-0.tmx'),
                                      obj('npc', 896, 448, spriteNumber=15, totalTalks=1, talkP1=242)], []),
}
# The hyper-tube stations of HyperTubeMenu.levelNames (barracks-0 and tram-end above hold tubes too).
for _n in ['bad-elevator', 'lower-deck-1-7', 'lower-deck-1-23', 'barracks-19', 'final-0', 'final-28-hyperTube', 'final-26-cutscene']:
    ROOMS[_n] = station()

HEAD = '<?xml version="1.0" encoding="UTF-8"?>\n<map version="1.0" orientation="orthogonal" width="%d" height="%d" tilewidth="16" tileheight="16">\n'
TILESETS = ''.join('<tileset firstgid="%d" name="ts0%d" tilewidth="16" tileheight="16"><image source="ts0%d.png" width="960" height="960"/></tileset>\n'
                   % (1 + 3600 * i, i + 1, i + 1) for i in range(9))
NOTE = '<!-- generated by tools/make_maps.py; the in-game editors may have edited it since -->\n'


def val(v):
    return str(v) if not isinstance(v, bool) else ('True' if v else 'False')


def layer(name, w, grid):
    rows = ''.join(''.join('<tile gid="%d"/>' % c for c in r) + '\n' for r in grid)
    return '<layer name="%s" width="%d" height="%d"><data>\n%s</data></layer>\n' % (name, w, len(grid), rows)


def group(name, items):
    if not items:
        return '<objectgroup name="%s"/>\n' % name
    return '<objectgroup name="%s">\n%s</objectgroup>\n' % (name, ''.join(items))


def room(name, w, h, floor, objs, enemies, ceiling=1, open_right=False, left=0, runs=()):
    # left > 0: the room is columns left..w-1 of a grid one column wider and empty around it, so Level's camera
    # bounds (the run of solid cells from the first one) hold the room alone.
    right, w = w - 1, w + (left > 0)
    coll = [[0] * w for _ in range(h)]
    for r in range(h):
        for c in range(left, right + 1):
            if c == left or (c == right and not open_right) or (floor is not None and r >= floor):
                coll[r][c] = 1
            elif r == 0:
                coll[r][c] = ceiling
    for r, c0, c1, v in runs:
        coll[r][c0:c1 + 1] = [v] * (c1 + 1 - c0)
    art = [[1 if c else 0 for c in r] for r in coll]  # placeholder tile where the room is solid
    blank = [[0] * w for _ in range(h)]
    out = [HEAD % (w, h), TILESETS]
    out += [layer('layer%d' % z, w, art if z == 5 else blank) for z in range(1, 10)]
    out.append(layer('collision', w, coll))
    out.append(group('AnimatedTiles', []))
    items = []
    for n, x, y, props in objs:
        assert x % 4 == 0 and y % 4 == 0, (name, n)
        if n == 'npc':  # NPC.cs walks to its three waypoints (world px, unscaled): all at its own spot, it stays there
            props = props + [('wayPointPos%d%s' % (i, a), v) for i in (1, 2, 3) for a, v in (('X', x), ('Y', y))]
        p = ''.join('<property name="%s" value="%s"/>' % (k, val(v).replace('@', name + '.tmx')) for k, v in props)
        items.append('<object name="%s" x="%d" y="%d"%s\n' % (n, x // 4, y // 4,
                     '><properties>%s</properties></object>' % p if p else '/>'))
    out.append(group('LevelObjects', items))
    out.append(group('Enemies', ['<object name="%s" x="%d" y="%d"/>\n' % e for e in enemies]))
    out.append(group('Lights', []))
    out.append('</map>\n' + NOTE)
    return ''.join(out)


def shipmap():
    # Map.cs reads map.ChildNodes[10]: one section per shipped room, in map cells (file px / 16).
    secs, x, y, rowh = [], 24, 24, 0
    for name, (w, h) in sorted((n, r[:2]) for n, r in ROOMS.items()):
        if x > 100:
            x, y, rowh = 24, y + rowh + 2, 0
        rowh = max(rowh, h // 2)
        secs.append('<object x="%d" y="%d" width="%d" height="%d"><properties><property name="levelName" value="%s.tmx"/></properties></object>\n'
                    % (x * 16, y * 16, w // 2 * 16, h // 2 * 16, name))
        x += w // 2 + 2
    return (HEAD % (1, 1) + TILESETS + layer('layer1', 1, [[0]]) + group('sections', secs) + '</map>\n' + NOTE)


if __name__ == '__main__':
    os.makedirs(OUT, exist_ok=True)
    for name, spec in ROOMS.items():
        with open(os.path.join(OUT, name + '.tmx'), 'w', newline='\n') as f:
            f.write(room(name, *spec))
    with open(os.path.join(OUT, 'ShipMap.tmx'), 'w', newline='\n') as f:
        f.write(shipmap())
