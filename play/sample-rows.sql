-- Rows for the sample player of stubs/GameServer/sample-state.json: the heroes he has.
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov, hitRecover) VALUES (1001, 'Hero', 1, 'Hero', 500, 40, 10, 10, 4, 1);
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov, hitRecover) VALUES (2003, 'Archer', 2, 'Archer', 300, 60, 5, 5, 5, 1);
INSERT INTO base_grow (id, phase, grow) VALUES (1, 1, 0);
-- The first stage (1011), which a player still in the tutorial (teachID 2 or less) fights first.
INSERT INTO base_copy (id, name, scene, type, part, nextPass, fightAdvice, starMission, fid) VALUES (1011, 'Forest Road', 'Scene_Fight_1', 1, 1, 1012, 100, '1,2', 1);
INSERT INTO base_fight (id, data) VALUES (1, '[{"wave":[{"enemys":[{"eid":70001,"num":2,"delay":0,"urlSwf":"Wolf"}],"isFirst":1}],"scene":"Scene_Fight_1"}]');
INSERT INTO base_enemy (id, name, carrer, hp, atk, defW, defM, mov, hitRecover, atks, skill) VALUES (70001, 'Wolf', 2, 100, 10, 5, 5, 3, 2, '101', '');
INSERT INTO base_skill (id, name, state, cd, type) VALUES (101, 'Slash', 'Attack', 0, 0);
