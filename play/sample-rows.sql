-- Rows for the sample player of stubs/GameServer/sample-state.json: the heroes he has.
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov, hitRecover) VALUES (1001, 'Hero', 1, 'Hero', 500, 40, 10, 10, 4, 1);
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov, hitRecover) VALUES (2003, 'Archer', 2, 'Archer', 300, 60, 5, 5, 5, 1);
INSERT INTO base_grow (id, phase, grow) VALUES (1, 1, 0);
-- The first stage (1011), which a player still in the tutorial (teachID 2 or less) fights first.
INSERT INTO base_copy (id, name, scene, type, part, nextPass, fightAdvice, starMission, fid, bgm) VALUES (1011, 'Forest Road', 'Scene_Fight_1', 1, 1, 1012, 100, '1,2', 1, 'ForestRoad');
INSERT INTO base_fight (id, data) VALUES (1, '[{"wave":[{"enemys":[{"eid":70001,"num":2,"delay":0,"urlSwf":"Wolf"}],"isFirst":1}],"scene":"Scene_Fight_1"}]');
INSERT INTO base_enemy (id, name, carrer, urlSwf, hp, atk, defW, defM, mov, hitRecover, atks, skill) VALUES (70001, 'Wolf', 2, 'Wolf', 100, 10, 5, 5, 3, 2, '101', '');
INSERT INTO base_skill (id, name, state, cd, type) VALUES (101, 'Slash', 'Attack', 0, 0);
-- The artifact view (town menu: Artifact): the VIP level's soul regeneration, the artifact's soul
-- levels, its wish options with the items they cost and give, and the texts the view shows.
INSERT INTO base_vip (id, lv, soulSP, soulMax) VALUES (3, 2, 5, 100);
INSERT INTO base_artifact (id, name) VALUES (1, 'Dawn Blade');
INSERT INTO base_artifact_soul (id, aid, lv, soul, cost, sp, property_role, property_pet) VALUES (1, 1, 1, 50, 20, 1, '{"hp":10}', '');
INSERT INTO base_artifact_soul (id, aid, lv, soul, cost, sp, property_role, property_pet) VALUES (2, 1, 2, 60, 20, 1, '{"hp":10,"attack":2}', '');
INSERT INTO base_artifact_soul (id, aid, lv, soul, cost, sp, property_role, property_pet) VALUES (3, 1, 3, 80, 20, 2, '{"hp":12,"attack":3}', '');
INSERT INTO base_artifact_soul (id, aid, lv, soul, cost, sp, property_role, property_pet) VALUES (4, 1, 4, 100, 20, 3, '', '{"hp":8,"pDef":1}');
INSERT INTO base_item (id, name, info) VALUES (2001, 'Wish Stone', 'Spent on wishes');
INSERT INTO base_item (id, name, info) VALUES (2002, 'Rune Dust', 'Ground runes');
INSERT INTO base_item (id, name, info) VALUES (2003, 'Gold Key', 'Opens a chest');
INSERT INTO base_artifact_wish (id, aid, sort, time, mustOP, rateOP, open, free, cost) VALUES (1, 1, 0, 2, 'i_2001:5', 'i_2002:1|i_2003:1', 1, 1, 'i_2001:2');
INSERT INTO base_artifact_wish (id, aid, sort, time, mustOP, rateOP, open, free, cost) VALUES (2, 1, 1, 4, 'i_2001:10', 'i_2003:2', 1, 1, 'i_2001:3,gold:100');
INSERT INTO base_artifact_wish (id, aid, sort, time, mustOP, rateOP, open, free, cost) VALUES (3, 1, 2, 8, 'i_2001:20', 'i_2003:5', 9, 0, 'i_2001:9');
-- The points shop (town menu: Points shop): offers of hero cards, bought with points.
INSERT INTO base_box_score_shop (id, award, num, score) VALUES (1, 'pf_2003', 5, 10);
INSERT INTO base_box_score_shop (id, award, num, score) VALUES (2, 'pf_1001', 2, 40);
INSERT INTO base_language (id, language) VALUES (10010, 'Soul Lv.# (X#, max)');
INSERT INTO base_language (id, language) VALUES (10011, 'Soul Lv.# (X#)');
INSERT INTO base_language (id, language) VALUES (10012, 'Soul Lv.# (X#, at Lv.# ');
INSERT INTO base_language (id, language) VALUES (10013, 'Soul ');
INSERT INTO base_language (id, language) VALUES (10014, 'Role ');
INSERT INTO base_language (id, language) VALUES (10015, 'Heroes ');
INSERT INTO base_language (id, language) VALUES (10016, 'Raise the artifact to Lv.8 first');
INSERT INTO base_language (id, language) VALUES (10017, 'No soul left');
INSERT INTO base_language (id, language) VALUES (10018, 'The soul level is at its top');
INSERT INTO base_language (id, language) VALUES (10033, 'Not enough materials');
INSERT INTO base_language (id, language) VALUES (10035, '#h wish');
INSERT INTO base_language (id, language) VALUES (10036, '# Lv.# opens it');
INSERT INTO base_language (id, language) VALUES (10037, 'Wishing');
INSERT INTO base_language (id, language) VALUES (10038, 'Wish');
INSERT INTO base_language (id, language) VALUES (10039, 'Free #/#');
INSERT INTO base_language (id, language) VALUES (10040, 'No free wishes left');
INSERT INTO base_language (id, language) VALUES (10041, 'A wish is under way');
INSERT INTO base_language (id, language) VALUES (10053, 'Another artifact is wishing');
INSERT INTO base_language (id, language) VALUES (10054, 'Claim');
INSERT INTO base_language (id, language) VALUES (22016, ' card');
INSERT INTO base_language (id, language) VALUES (22034, 'Refresh in [#]');
-- The hero screens: the Archer's quality and rune kind, the rune sets of his next two ranks and
-- their runes, grow steps, the exp of each level, the exp bottles and the level a hero can be reset at.
UPDATE base_pet SET quality = 2, type = 1 WHERE id = 2003;
INSERT INTO base_runeUpgrade (id, name, quality, grow, type, gradeRune, runeNum) VALUES (2, 'Rank 2', 1, 2, 1, '1_24011,1_24012,1_24013,1_24014,1_24015,1_24016', '1,1,1,1,1,2');
INSERT INTO base_runeUpgrade (id, name, quality, grow, type, gradeRune, runeNum) VALUES (3, 'Rank 3', 2, 3, 1, '1_24021,1_24022,1_24023,1_24024,1_24025,1_24026', '1,1,1,1,2,2');
INSERT INTO base_rune (id, name, quality, property, urlPic) VALUES (24011, 'Life I', 1, '{"hp":10}', 'r1'), (24012, 'Might I', 1, '{"attack":5}', 'r2'), (24013, 'Guard I', 1, '{"pDef":3}', 'r3'), (24014, 'Ward I', 1, '{"mDef":3}', 'r4'), (24015, 'Life II', 1, '{"hp":20}', 'r5'), (24016, 'Might II', 1, '{"attack":8}', 'r6');
INSERT INTO base_rune (id, name, quality, property, urlPic) VALUES (24021, 'Life III', 2, '{"hp":30}', 'r21'), (24022, 'Might III', 2, '{"attack":12}', 'r22'), (24023, 'Guard III', 2, '{"pDef":6}', 'r23'), (24024, 'Ward III', 2, '{"mDef":6}', 'r24'), (24025, 'Life IV', 2, '{"hp":40}', 'r25'), (24026, 'Might IV', 2, '{"attack":16}', 'r26');
UPDATE base_grow SET star = 0, phaseUp = 1, growUp = 1, lvLimit = 1, material = 'gold:100' WHERE id = 1;
INSERT INTO base_grow (id, phase, grow, lvLimit, material, star, phaseUp, growUp) VALUES (2, 1, 1, 5, 'gold:100,card:5', 1, 1, 1.2), (3, 1, 2, 5, 'gold:200,i_2001:1', 2, 1, 1.5), (4, 2, 3, 20, 'gold:500,card:20', 1, 1.5, 1);
INSERT INTO base_pet_lv (id, exp) VALUES (1, 20), (2, 40), (3, 60), (4, 80), (5, 100), (6, 120), (7, 140), (8, 160), (9, 180), (10, 200), (11, 220), (12, 240);
INSERT INTO base_item (id, name, quality, type, property, urlPic) VALUES (1000, 'Small Exp Bottle', 1, 2, '{"exp":50}', 'exp1'), (1001, 'Exp Bottle', 2, 2, '{"exp":150}', 'exp2');
INSERT INTO base_revive (id, param) VALUES (5, '30');
INSERT INTO base_equip (id, name, career, type, quality, property) VALUES (501, 'Sword', 1, 1, 1, '{"attack":20}');
INSERT INTO base_runeUpgrade (id, name, quality, grow, type, gradeRune, runeNum) VALUES (4, 'Rank 2', 1, 2, 0, '1_24021,1_24022,1_24023,1_24024,1_24025,1_24026', '1,1,1,1,1,1');
INSERT INTO base_language (id, language) VALUES (45001, 'HP'), (45002, 'Attack'), (45003, 'P.Def'), (45004, 'M.Def'), (12048, ' bonus'), (13013, 'The hero is at the top level'), (13014, 'No rune to fit'), (13015, 'Every rank is done'), (13016, 'Fit every rune first');
INSERT INTO base_fetter (id, pids, property) VALUES (1, '1001,2003', '{"hp":0.1}');
-- The Archer's first skill opens at grow 1.
INSERT INTO base_skill_open (id, lv, type, num, sort) VALUES (1, 1, 1, 1, 1);
UPDATE base_skill SET info = 'A swift cut', urlPic = 'slash' WHERE id = 101;
-- The charge view (the maids' and missions' Charge): the offers of the shop, paid through the platform SDK.
INSERT INTO base_shop (id, type, award, price, payType, hot, isShow) VALUES (1, 1, 'spar:60', 6, 'rmb', 0, 1), (2, 1, 'spar:300', 30, 'rmb', 1, 1);
-- The red dots at the login: the strengthen cost of the equips' quality and the gem.
INSERT INTO base_gem (id, name, type, lv, nextStoneID) VALUES (401, 'Ruby', 1, 1, 0);
INSERT INTO base_equip_lv (id, quality, levelDown, levelMax, coin, coe) VALUES (1, 1, 1, 120, 100, 1.1);
-- Missions (town: Task): the main-line mission 10 (given and ended by the NPC 100, done, to claim), the story
-- mission 11 (the monthly sign-ins), the daily mission 20, and the gold and potion of their awards.
INSERT INTO base_item (id, name, urlPic) VALUES (1, 'Gold', 'gold'), (2101, 'Potion', 'potion');
INSERT INTO base_mission (id, name, c_num, type, isMain, c_id, lv, info, jump, property, npc, npcEnd, talkEnd, award) VALUES (10, 'Guide', 1, 1, 1, 1, 1, 'guide', '', '', 100, 100, '', 'i_1:100');
INSERT INTO base_mission (id, name, c_num, type, isMain, c_id, lv, info, jump, property, npc, npcEnd, talkEnd, award) VALUES (11, 'Sign', 1, 2, 0, 8, 1, 'sign', '', '', 0, 0, '', 'i_1:50');
INSERT INTO base_mission_daily (id, lv, isShow, sort, num, info, jump, award) VALUES (20, 1, 1, 3, 2, 'fight', '', 'i_1:30');
-- Maids (open MaidLive2D): the maid Lily, the VIP levels that open high and super training, her talent
-- levels, the free trainings of the player's VIP level, the texts of the maid screens, and the power
-- rule of a raid's fight.
INSERT INTO base_maid (id, giftNum, max, name, spar, openGift, highSpar, conSpar) VALUES (1, 3, 10, 'Lily', 100, 5, 20, 40);
INSERT INTO base_maid_other (id, openCon, openHigh) VALUES (1, 3, 1);
INSERT INTO base_maid_talent (lv, gold, gift, box) VALUES (0, 0, 0, 0), (1, 10, 1, 1);
UPDATE base_vip SET highLv = 2, conNum = 1 WHERE lv = 2;
INSERT INTO base_language (id, language) VALUES (4, 'Charge'), (8, 'Not enough spar, charge?'), (10, 'Too fast'), (47, 'Lv.'), (56, 'Free '), (57, 'VIP # opens it');
INSERT INTO base_language (id, language) VALUES (30153, 'Gold +'), (30154, 'Gifts +'), (30155, 'Boxes +'), (31019, 'Travel limit reached'), (31047, 'My power'), (31048, 'Opponent'), (31049, 'No opponent'), (31050, 'Raid'), (31051, 'Loading'), (31052, 'No raids yet');
INSERT INTO base_language (id, language) VALUES (31061, 'Exp x#, spar'), (31062, 'Cost '), (31063, 'Not enough gifts'), (31064, 'VIP # needed'), (31065, 'Lily is unlocked');
INSERT INTO base_gameConfig (id, name, value) VALUES (1, 'RATIO2_ATK_FIGHT', '2'), (2, 'RATIO_ATK_FIGHT', '0.5');
-- The world map (town: Map): the names of its three towns.
INSERT INTO base_language (id, language) VALUES (154, 'Harbour'), (155, 'Forest'), (156, 'Mountains');
-- The fight result's buttons: the next stage, fight again, back to the stages, back to the town, back to where the fight came from.
INSERT INTO base_language (id, language) VALUES (44032, 'Next'), (44034, 'Fight again'), (44035, 'Stages'), (44036, 'Town'), (44042, 'Back');
