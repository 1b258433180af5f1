#!/usr/bin/env python3
# Writes the game's placeholder XACT sound set (gameSounds.xgs, Wave Bank.xwb, Game.xsb) beside this file:
# one cue for each name the code plays or gets, all sharing one 0.1-s silent 16-bit mono wave.
# Run once; its output is committed. Layout: ../shared/FACTS.md.
import os, struct

CUES = ["Arcadia", "Dama_May", "Death_of_Kings", "Folk_Round", "Girlscream", "Impending_Boom",
        "Mysterium Stealther", "NightTimeSounds", "Skull_Cracki", "The_Descent", "The_Pyre", "buttonEnter",
        "buttonMove", "crowdOutside1", "crowdOutside2", "crowdOutside3", "femaleScream", "girlScream2",
        "glassBreaking", "guyScream", "knifestab", "oriental_drift", "river", "shortScream", "splash", "spring_winds"]
RATE = 22050
here = os.path.dirname(os.path.abspath(__file__))

def name64(s):
    return s.encode("ascii").ljust(64, b"\0")

def settings():
    names = b"Default\0"
    category = struct.pack("<BHHBHBB", 255, 0, 0, 0, 0, 0xB4, 0)
    cats = 77
    names_at = cats + len(category)
    end = names_at + len(names)
    head = struct.pack("<IHHHIIBHHHHHHH", 0x46534758, 0, 42, 0, 0, 0, 3, 1, 0, 0, 0, 0, 0, 0)
    head += struct.pack("<11I", cats, end, 0, 0, 0, 0, names_at, end, end, end, end)
    return head + category + names

def wavebank():
    wave = bytes(RATE // 10 * 2)
    bank = struct.pack("<ii", 0, 1) + name64("Wave Bank") + struct.pack("<iii", 24, 64, 4) + bytes(8)
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)
    entry = struct.pack("<iIiiii", 0, fmt, 0, len(wave), 0, 0)
    bank_at = 52
    entry_at = bank_at + len(bank)
    wave_at = entry_at + len(entry)
    head = b"WBND" + struct.pack("<ii", 46, 44)
    head += struct.pack("<10i", bank_at, len(bank), entry_at, len(entry), 0, 0, 0, 0, wave_at, len(wave))
    return head + bank + entry + wave

def soundbank():
    names = b"".join(c.encode("ascii") + b"\0" for c in CUES)
    banks_at = 74
    names_at = banks_at + 64
    cues_at = names_at + len(names)
    sounds_at = cues_at + 5 * len(CUES)
    sound = struct.pack("<BHBhBHHB", 0, 0, 0xB4, 0, 0, 0, 0, 0)
    cues = b"".join(struct.pack("<BI", 0, sounds_at + i * len(sound)) for i in range(len(CUES)))
    head = struct.pack("<IHHHIIBHHHHBHHH", 0x4B424453, 0, 43, 0, 0, 0, 3, len(CUES), 0, 0, len(CUES), 1,
                       len(CUES), len(names), 0)
    head += struct.pack("<10I", cues_at, 0, names_at, 0, 0, 0, banks_at, 0, 0, sounds_at)
    return head + name64("Wave Bank") + names + cues + sound * len(CUES)

for file, data in (("gameSounds.xgs", settings()), ("Wave Bank.xwb", wavebank()), ("Game.xsb", soundbank())):
    with open(os.path.join(here, file), "wb") as f:
        f.write(data)
