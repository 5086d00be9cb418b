-- The game's tables: one for each table that the code reads, with the columns of its row class.
CREATE TABLE `base_language` (
    `id` INTEGER PRIMARY KEY,
    `language` TEXT
);

CREATE TABLE `base_lang` (
    `key` TEXT PRIMARY KEY,
    `zh_hans` TEXT,
    `zh_hant` TEXT,
    `ja` TEXT,
    `ko` TEXT,
    `en` TEXT
);

CREATE TABLE `base_skill_bufftype` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `isSteel` INTEGER,
    `state` INTEGER
);

CREATE TABLE `base_ride` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `groupId` INTEGER,
    `quality` INTEGER,
    `lvMax` INTEGER,
    `exId` INTEGER,
    `nextId` INTEGER,
    `skillId` INTEGER,
    `property` TEXT,
    `propertyUp` TEXT,
    `shopId` INTEGER,
    `achvId` INTEGER,
    `activityId` INTEGER,
    `info` TEXT,
    `urlPic` TEXT,
    `urlSwf` TEXT,
    `coin` REAL,
    `stone` INTEGER,
    `showMan` INTEGER,
    `sound` TEXT,
    `vip` INTEGER,
    `signId` INTEGER,
    `firstRecharge` INTEGER,
    `tower` INTEGER,
    `food` REAL,
    `isPokedex` INTEGER,
    `price` TEXT,
    `isHatch` INTEGER
);

CREATE TABLE `base_skill` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `state` TEXT,
    `buffIds` TEXT,
    `atk` REAL,
    `atkUp` REAL,
    `atk2` REAL,
    `hurts` TEXT,
    `type` INTEGER,
    `property` TEXT,
    `property2` TEXT,
    `priority` INTEGER,
    `cd` INTEGER,
    `roleType` INTEGER,
    `distance` REAL,
    `toDistance` INTEGER,
    `urlPic` TEXT,
    `info` TEXT,
    `sort` INTEGER,
    `anger` INTEGER,
    `hitRecover` INTEGER
);

CREATE TABLE `base_skill_buff` (
    `id` INTEGER PRIMARY KEY,
    `type` INTEGER,
    `trigger` TEXT,
    `data` TEXT,
    `time` REAL,
    `eff` TEXT,
    `eff2` TEXT,
    `content` TEXT,
    `ratio` REAL,
    `roleType` INTEGER
);

CREATE TABLE `base_ride_group` (
    `id` INTEGER PRIMARY KEY,
    `sort` INTEGER
);

CREATE TABLE `base_runeUpgrade` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `quality` INTEGER,
    `grow` INTEGER,
    `type` INTEGER,
    `gradeRune` TEXT,
    `runeNum` TEXT
);

CREATE TABLE `base_science_person_lv` (
    `id` INTEGER,
    `lv` INTEGER,
    `guildLv` INTEGER,
    `cost` TEXT,
    `property` TEXT,
    `property2` TEXT
);

CREATE TABLE `base_item` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `info` TEXT,
    `quality` INTEGER,
    `type` INTEGER,
    `property` TEXT,
    `urlPic` TEXT
);

CREATE TABLE `base_equip` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `info` TEXT,
    `urlPic` TEXT,
    `compose` TEXT,
    `career` INTEGER,
    `type` INTEGER,
    `quality` INTEGER,
    `property` TEXT
);

CREATE TABLE `base_equip_lv` (
    `id` INTEGER PRIMARY KEY,
    `quality` INTEGER,
    `levelDown` INTEGER,
    `levelMax` INTEGER,
    `coin` REAL,
    `coe` REAL,
    `stone` INTEGER
);

CREATE TABLE `base_vip` (
    `id` INTEGER PRIMARY KEY,
    `lv` INTEGER,
    `needRMB` REAL,
    `needspar` REAL,
    `goldenTotal` INTEGER,
    `buyPhyT` INTEGER,
    `addRingT` INTEGER,
    `resetEliteT` INTEGER,
    `addarea1` INTEGER,
    `addarea2` INTEGER,
    `addarea3` INTEGER,
    `dartsTimes` INTEGER,
    `shopTimes` INTEGER,
    `guildTimes` INTEGER,
    `raidsMaxNum` INTEGER,
    `friendLimit` INTEGER,
    `skillMaxTime` INTEGER,
    `headoff` INTEGER,
    `highLv` INTEGER,
    `conNum` INTEGER,
    `buyHeadOff` INTEGER,
    `touch` INTEGER,
    `pigClean` INTEGER,
    `chestTime` INTEGER,
    `signNum` INTEGER,
    `flowerNum` INTEGER,
    `flowerNum9` INTEGER,
    `crapsNum` INTEGER,
    `manitoNum` INTEGER,
    `raidsMonster` TEXT,
    `soulSP` INTEGER,
    `soulMax` INTEGER,
    `skillTimes` INTEGER,
    `goldBoxOpen` INTEGER,
    `thumbs` INTEGER,
    `openlimit` INTEGER
);

CREATE TABLE `base_pet` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `quality` INTEGER,
    `info` TEXT,
    `urlPic` TEXT,
    `urlSwf` TEXT,
    `career` INTEGER,
    `AI` INTEGER,
    `hp` REAL,
    `atk` REAL,
    `defW` REAL,
    `defM` REAL,
    `mov` REAL,
    `viewDis` REAL,
    `focusDis` REAL,
    `hitRecover` REAL,
    `atks` TEXT,
    `skill` TEXT,
    `type` INTEGER,
    `callNum` INTEGER
);

CREATE TABLE `base_rune` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `quality` INTEGER,
    `lv` INTEGER,
    `type` INTEGER,
    `property` TEXT,
    `info` TEXT,
    `urlPic` TEXT,
    `isBox` INTEGER,
    `compose` TEXT,
    `reviveCost` REAL
);

CREATE TABLE `base_openFunc` (
    `id` INTEGER PRIMARY KEY,
    `name2` TEXT,
    `openType` INTEGER,
    `mid` INTEGER,
    `lv` INTEGER,
    `vipLv` INTEGER,
    `info` TEXT
);

CREATE TABLE `base_equip_refine` (
    `id` INTEGER PRIMARY KEY,
    `rank` INTEGER,
    `quality` INTEGER,
    `coin` INTEGER,
    `exp2` INTEGER,
    `coefficient` REAL
);

CREATE TABLE `base_point_exchange` (
    `id` INTEGER PRIMARY KEY,
    `num` INTEGER,
    `exchange` INTEGER
);

CREATE TABLE `base_cost_get` (
    `id` INTEGER PRIMARY KEY,
    `type` INTEGER,
    `num` INTEGER,
    `cost` INTEGER
);

CREATE TABLE `base_explain` (
    `id` INTEGER PRIMARY KEY,
    `eid` INTEGER,
    `content` TEXT
);

CREATE TABLE `base_mission` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `c_num` INTEGER,
    `type` INTEGER,
    `isMain` INTEGER,
    `c_id` INTEGER,
    `lv` INTEGER,
    `info` TEXT,
    `jump` TEXT,
    `property` TEXT,
    `npc` INTEGER,
    `npcEnd` INTEGER,
    `talkEnd` TEXT,
    `award` TEXT
);

CREATE TABLE `base_mission_daily` (
    `id` INTEGER PRIMARY KEY,
    `lv` INTEGER,
    `isShow` INTEGER,
    `sort` INTEGER,
    `num` INTEGER,
    `info` TEXT,
    `jump` TEXT,
    `award` TEXT
);

CREATE TABLE `base_gameConfig` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `value` TEXT
);

CREATE TABLE `base_enemy` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `carrer` INTEGER,
    `urlPic` TEXT,
    `urlSwf` TEXT,
    `hp` REAL,
    `atk` REAL,
    `defW` REAL,
    `defM` REAL,
    `mov` REAL,
    `viewDis` REAL,
    `focusDis` REAL,
    `hitRecover` REAL,
    `hitRecoverT` REAL,
    `atks` TEXT,
    `skill` TEXT
);

CREATE TABLE `base_fight` (
    `id` INTEGER PRIMARY KEY,
    `data` TEXT
);

CREATE TABLE `base_grow` (
    `id` INTEGER PRIMARY KEY,
    `phase` INTEGER,
    `grow` INTEGER,
    `lvLimit` INTEGER,
    `material` TEXT,
    `star` INTEGER,
    `phaseUp` REAL,
    `growUp` REAL
);

CREATE TABLE `base_copy` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `scene` TEXT,
    `type` INTEGER,
    `part` INTEGER,
    `nextPass` INTEGER,
    `fightAdvice` INTEGER,
    `starMission` TEXT,
    `fid` INTEGER,
    `bgm` TEXT
);

CREATE TABLE `base_copyActivity` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `scene` TEXT,
    `type` INTEGER,
    `part` INTEGER,
    `nextPass` INTEGER,
    `fightAdvice` INTEGER,
    `starMission` TEXT,
    `fid` INTEGER
);

CREATE TABLE `base_fetter` (
    `id` INTEGER PRIMARY KEY,
    `pids` TEXT,
    `property` TEXT
);

CREATE TABLE `base_god` (
    `id` INTEGER PRIMARY KEY,
    `gem` TEXT,
    `openNeed` TEXT
);

CREATE TABLE `base_guide_strengthen` (
    `id` INTEGER PRIMARY KEY,
    `type` INTEGER,
    `lv` INTEGER,
    `grade` INTEGER,
    `fight` INTEGER
);

CREATE TABLE `base_maid` (
    `id` INTEGER PRIMARY KEY,
    `giftNum` INTEGER,
    `max` INTEGER,
    `name` TEXT,
    `spar` INTEGER,
    `openGift` INTEGER,
    `highSpar` INTEGER,
    `conSpar` INTEGER
);

CREATE TABLE `base_maid_talent` (
    `lv` INTEGER PRIMARY KEY,
    `gold` INTEGER,
    `gift` INTEGER,
    `box` INTEGER
);

CREATE TABLE `base_maid_other` (
    `id` INTEGER PRIMARY KEY,
    `openCon` INTEGER,
    `openHigh` INTEGER
);

CREATE TABLE `base_gem` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `info` TEXT,
    `type` INTEGER,
    `lv` INTEGER,
    `nextStoneID` INTEGER
);

CREATE TABLE `base_title` (
    `id` INTEGER PRIMARY KEY,
    `sort` INTEGER,
    `name` TEXT,
    `type` INTEGER,
    `timeType` INTEGER,
    `genre` INTEGER,
    `info` TEXT,
    `property` TEXT,
    `condition` INTEGER,
    `num` INTEGER,
    `prevId` INTEGER,
    `nextId` INTEGER,
    `urlPic` TEXT,
    `orderfunc` INTEGER,
    `eff` TEXT
);

CREATE TABLE `base_artifact_soul` (
    `id` INTEGER PRIMARY KEY,
    `aid` INTEGER,
    `lv` INTEGER,
    `soul` INTEGER,
    `cost` INTEGER,
    `sp` INTEGER,
    `property_role` TEXT,
    `property_pet` TEXT
);

CREATE TABLE `base_artifact` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `param` INTEGER,
    `content` TEXT
);

CREATE TABLE `base_artifact_wish` (
    `id` INTEGER PRIMARY KEY,
    `aid` INTEGER,
    `sort` INTEGER,
    `time` INTEGER,
    `mustOP` TEXT,
    `rateOP` TEXT,
    `open` INTEGER,
    `free` INTEGER,
    `cost` TEXT
);

CREATE TABLE `base_artifact_upgrade` (
    `id` INTEGER PRIMARY KEY,
    `aid` INTEGER,
    `lv` INTEGER,
    `property_role` TEXT,
    `property_hero` TEXT
);

CREATE TABLE `base_artifact_star_upgrade` (
    `id` INTEGER PRIMARY KEY,
    `aid` INTEGER,
    `lv` INTEGER,
    `property_role` TEXT,
    `property_hero` TEXT
);

CREATE TABLE `base_box_score_shop` (
    `id` INTEGER PRIMARY KEY,
    `award` TEXT,
    `num` INTEGER,
    `score` INTEGER
);

CREATE TABLE `base_shop` (
    `id` INTEGER PRIMARY KEY,
    `type` INTEGER,
    `award` TEXT,
    `price` INTEGER,
    `payType` TEXT,
    `hot` INTEGER,
    `isShow` INTEGER
);

CREATE TABLE `base_power_award` (
    `id` INTEGER PRIMARY KEY,
    `lv` INTEGER,
    `fight` INTEGER
);

CREATE TABLE `base_sign` (
    `id` INTEGER PRIMARY KEY,
    `name` TEXT,
    `day` INTEGER,
    `type` INTEGER,
    `prize` TEXT,
    `property` TEXT
);

CREATE TABLE `base_loadInfo` (
    `id` INTEGER PRIMARY KEY,
    `info` TEXT,
    `openLv` INTEGER
);

CREATE TABLE `base_revive` (
    `id` INTEGER PRIMARY KEY,
    `param` TEXT
);

CREATE TABLE `base_pet_lv` (
    `id` INTEGER PRIMARY KEY,
    `exp` INTEGER
);

CREATE TABLE `base_skill_open` (
    `id` INTEGER PRIMARY KEY,
    `lv` INTEGER,
    `type` INTEGER,
    `num` INTEGER,
    `sort` INTEGER
);
