-- Rows for the sample player of stubs/GameServer/sample-state.json: the heroes he has.
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov) VALUES (1001, 'Hero', 1, 'Hero', 500, 40, 10, 10, 4);
INSERT INTO base_pet (id, name, career, urlSwf, hp, atk, defW, defM, mov) VALUES (2003, 'Archer', 2, 'Archer', 300, 60, 5, 5, 5);
INSERT INTO base_grow (id, phase, grow) VALUES (1, 1, 0);
