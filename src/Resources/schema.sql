-- The game's local database: levels passed on each map, the special event's levels, and the
-- window stack (which map windows wait to be shown, with their row of values).
CREATE TABLE IF NOT EXISTS Levels (
	level INTEGER NOT NULL,
	dlc INTEGER NOT NULL DEFAULT 0,
	stars INTEGER NOT NULL DEFAULT 0,
	points INTEGER NOT NULL DEFAULT 0,
	PRIMARY KEY (level, dlc)
);
CREATE TABLE IF NOT EXISTS SpecialEvent (
	level INTEGER PRIMARY KEY,
	stars INTEGER NOT NULL DEFAULT 0
);
-- getValues answers a whole row: id, name, available, priority, the window (the object and
-- the method that open it) and the level it unlocks at.
CREATE TABLE IF NOT EXISTS StackWindows (
	id INTEGER PRIMARY KEY,
	name TEXT NOT NULL UNIQUE,
	available INTEGER NOT NULL DEFAULT 0,
	priority INTEGER NOT NULL,
	window TEXT NOT NULL,
	level INTEGER NOT NULL DEFAULT 0
);
INSERT OR IGNORE INTO StackWindows (id, name, available, priority, window, level) VALUES
	(1, 'Get_giftlvl', 0, 1, 'MapGifts.ShowPresentWindow', 0),
	(2, 'SE_win', 0, 2, 'ShowEvent.ShowSpecialEventWindow', 24),
	(3, 'SE_win2', 0, 3, 'ShowEvent.ShowSpecialEventWindow2', 24),
	(4, 'WindowOffer', 0, 4, 'ShowWinOffer.showWindow', 0),
	(5, 'Roulette', 0, 5, 'RouletteWindow.ShowWindow', 9),
	(6, 'Endless', 0, 6, 'ShowEndless.showEndless', 1050);
