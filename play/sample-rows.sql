-- Rows for the sample player of stubs/GameServer/sample-state.json: the heroes he has.
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov, hitRecover) VALUES (1001, 'Hero', 1, 'Hero', 500, 40, 10, 10, 4, 1);
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov, hitRecover) VALUES (2003, 'Archer', 2, 'Archer', 300, 60, 5, 5, 5, 1);
INSERT INTO base_grow (id, phase, grow) VALUES (1, 1, 0);
-- The first stage (1011), which a player still in the tutorial (teachID 2 or less) fights first.
INSERT INTO base_copy (id, name, scene, type, part, nextPass, fightAdvice, starMission, fid) VALUES (1011, 'Forest Road', 'Scene_Fight_1', 1, 1, 1012, 100, '1,2', 1);
INSERT INTO base_fight (id, data) VALUES (1, '[{"wave":[{"enemys":[{"eid":70001,"num":2,"delay":0,"urlSwf":"Wolf"}],"isFirst":1}],"scene":"Scene_Fight_1"}]');
INSERT INTO base_enemy (id, name, carrer, hp, atk, defW, defM, mov, hitRecover, atks, skill) VALUES (70001, 'Wolf', 2, 100, 10, 5, 5, 3, 2, '101', '');
INSERT INTO base_skill (id, name, state, cd, type) VALUES (101, 'Slash', 'Attack', 0, 0);
INSERT INTO base_equip (id, name, quality, property) VALUES (501, 'Iron Sword', 1, '{"attack":5}');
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
INSERT INTO base_language (id, language) VALUES (45001, 'HP');
INSERT INTO base_language (id, language) VALUES (45002, 'ATK');
INSERT INTO base_language (id, language) VALUES (45003, 'PDEF');
INSERT INTO base_language (id, language) VALUES (45004, 'MDEF');
