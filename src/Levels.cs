/*
 * Builds a fixed catalogue of 35 missions once and serves lookups into it, alongside the player's
 * saved level progress. The lazily created singleton runs the constructor. The constructor first
 * loads the saved level ID from PlayerPrefs, then registers each mission twice: by name in levels
 * and by index in levelNameMap. getByIndex therefore resolves an index to a name and then to a
 * Level. attachGameObject binds a scene object to the mission with the same name. increaseLevel
 * and setLevel change the static currentLevelID and write it under the same "Level" key that
 * setupCurrentLevel reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Levels
{
	/// <summary>
	/// Stays null until instance is first read.
	/// </summary>
	private static Levels _instance;

	public static Levels instance
	{
		get
		{
			// The first read builds the whole catalogue, and later reads return the same object.
			// The constructor is private, so this getter is the only way to get a Levels.
			if (_instance == null)
			{
				_instance = new Levels();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Static, so it is held apart from the catalogue object. With no save it starts at 0, which is
	/// the index given to MISSION 1.
	/// </summary>
	private static int currentLevelID;

	/// <summary>
	/// Missions keyed by display name, such as "MISSION 1". attachGameObject looks up GameObject
	/// names here.
	/// </summary>
	private Dictionary<string, Level> levels = new Dictionary<string, Level>();

	/// <summary>
	/// Maps index to name, from 0 to "MISSION 1" up to 34 to "MISSION 35". Its Count is what
	/// getLevelCount reports.
	/// </summary>
	private Dictionary<int, string> levelNameMap = new Dictionary<int, string>();

	private Levels()
	{
		// Runs before any mission is added and touches only currentLevelID and PlayerPrefs, not
		// the two dictionaries.
		setupCurrentLevel();
		
		// levelIndex and levelName advance together at the end of every block, so "MISSION n"
		// always gets index n - 1. Each block's braces give it its own scope, which lets every
		// block declare its own item.
		int levelIndex = 0; string levelName = "MISSION 1";
		{	
			// The index and name passed here are the same values used as the keys of the two maps
			// below, which keeps both lookups pointing at one Level.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city2_day");
			
			item.description = "Kill 5 enemies";
			// An Attack goal with a kill target; killsCount matches the number in the description.
			item.killsCount = 5; 
			
			// The X and Z components of every startRotation in the catalogue are 0; only the
			// middle component varies.
			item.startPosition = new Vector3(441.13f, 48.02f, 457.85f);
			item.startRotation = new Vector3(0f, 270f, 0f);
			
			item.moneyBonus = 1500;
			
			// Both maps receive the entry before the counters move on. Dictionary.Add throws
			// ArgumentException on a repeated key, so every name and index must be unique or
			// construction fails.
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			// Sets the name for the next block. Without this step the next Add would repeat
			// "MISSION 1" and throw.
			levelIndex++; levelName = "MISSION 2";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city2_night");
			
			item.description = "Kill 7 enemies\nin 1 minute";
			// The durations line up with the descriptions at 60 per stated minute: "in 1 minute"
			// gives 60.
			item.killsCount = 7; item.gameDuration = 60f;
			
			item.startPosition = new Vector3(382.08f, 34.3f, 514.12f);
			item.startRotation = new Vector3(0f, 125f, 0f);
			
			item.moneyBonus = 1500;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 3";
		}
		
		{
			// The first Defend mission. All four Defend missions set gameDuration, and DefendType
			// treats a finished timer as a win.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Defend, "city1_day");
			
			item.description = "Defend the helicopter";
			item.gameDuration = 45f;
			
			item.startPosition = new Vector3(-10.0332f, 62.049f, -84.21104f);
			item.startRotation = new Vector3(0f, -113f, 0f);
			
			item.moneyBonus = 1500;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 4";
		}
		
		{
			// The first Run mission. Like the other Run missions, it sets no kill or wave count
			// and relies on gameDuration alone.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Run, "city2_day");
			
			item.description = "Don't let enemies\nto run away";
			
			item.startPosition = new Vector3(406.73f, 2.18f, 498.67f);
			item.startRotation = new Vector3(0f, -90f, 0f);
			
			item.gameDuration = 50f;
			
			item.moneyBonus = 1500;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 5";
		}

		{
			// A Waves goal sets wavesCount. This mission, like missions 1, 23, 24 and 31, leaves
			// gameDuration unset.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city1_day");
			
			item.description = "Complete 2 waves";
			item.wavesCount = 2;
			
			item.startPosition = new Vector3(-9.96f, 54.22f, 118.6f);
			item.startRotation = new Vector3(0f, 233f, 0f);
			
			item.moneyBonus = 1500;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 6";
		}

		{
			// A Survive goal. Every Survive mission sets only gameDuration, with no kill, headshot
			// or wave target.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Survive, "city2_night");
			
			item.description = "You have to survive";
			
			item.startPosition = new Vector3(412.3f, 2.18f, 497.92f);
			item.startRotation = new Vector3(0f, 125f, 0f);
			
			item.gameDuration = 80f;
			
			// moneyBonus drops from 1500 to 1200 here. From this mission to the last it never
			// decreases, and it reaches 2500 at MISSION 35.
			item.moneyBonus = 1200;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 7";
		}
		
		{
			// Find missions set no killsCount. FindType builds its own target through
			// incrementKillsNeededCount.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Find, "city2_day");
			
			item.description = "Find and kill all enemies";
			item.gameDuration = 250f;
			
			item.startPosition = new Vector3(552.13f, 95.98f, 620.1f);
			item.startRotation = new Vector3(0f, 270f, 0f);
			
			item.moneyBonus = 1200;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 8";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city1_day");
			
			// "in 3 minutes" works out to 3 × 60 = 180, the gameDuration set below.
			item.description = "Kill 13 enemies\nin 3 minutes";
			item.killsCount = 13;
			
			
			item.startPosition = new Vector3(125.5f, 33.1f, 26.7f);
			item.startRotation = new Vector3(0f, 272f, 0f);

			item.gameDuration = 180f;
			
			item.moneyBonus = 1250;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 9";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city1_day");

			item.description = "Mission: Kill 20 enemies\nin 4 minutes";
			item.killsCount = 20;
			
			item.startPosition = new Vector3(166.7f, 74.74f, -47f);
			item.startRotation = new Vector3(0f, 257.5f, 0f);
			
			item.gameDuration = 240f;

			item.moneyBonus = 1300;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 10";
		}
		
		{
			// Unlike MISSION 5, this Waves mission also sets a gameDuration of 100.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city2_night");

			item.description = "Complete 2 waves";
			item.wavesCount = 2;
			
			item.startPosition = new Vector3(353.8f, 37.4f, 639.7f);
			item.startRotation = new Vector3(0f, 350.8f, 0f);
			
			item.gameDuration = 100f;

			item.moneyBonus = 1350;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 11";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Run, "city2_day");

			item.description = "Don't let enemies\nto enter the building";
			
			item.startPosition = new Vector3(393.5f, 18.3f, 661.1f);
			item.startRotation = new Vector3(0f, 61.54f, 0f);
			
			item.gameDuration = 60f;

			item.moneyBonus = 1400;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 12";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Survive, "city2_day");

			item.description = "Take the battle\nsurvive 2 minutes";
			
			item.startPosition = new Vector3(256.3f, 36.4f, 522.4f);
			item.startRotation = new Vector3(0f, 161f, 0f);
			
			item.gameDuration = 110f;
			
			item.moneyBonus = 1450;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 13";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city1_day");

			item.description = "Kill 30 enemies\nin 5 minutes";
			item.killsCount = 30;
			
			item.startPosition = new Vector3(-118.51f, 138.17f, 96.996f);
			item.startRotation = new Vector3(0f, 93.3f, 0f);

			item.gameDuration = 300f;

			item.moneyBonus = 1500;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 14";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city2_night");

			item.description = "Kill 35 enemies\nin 5 minutes";
			item.killsCount = 35;
			
			// The same start position and rotation as MISSION 27 and MISSION 35.
			item.startPosition = new Vector3(314.899f, 30.5f, 595.763f);
			item.startRotation = new Vector3(0f, 132f, 0f);

			item.gameDuration = 300f;

			item.moneyBonus = 1550;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 15";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city1_day");

			item.description = "Complete 3 waves";
			item.wavesCount = 3;
			
			item.startPosition = new Vector3(144.1f, 2.88f, -0.99f);
			item.startRotation = new Vector3(0f, -90f, 0f);
			
			item.gameDuration = 150f;

			item.moneyBonus = 1600;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 16";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Defend, "city2_day");

			item.description = "Defend the helicopter";
			item.gameDuration = 50f;
			
			item.startPosition = new Vector3(269.36f, 50.78f, 595.6f);
			item.startRotation = new Vector3(0f, 117f, 0f);

			item.moneyBonus = 1650;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 17";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Survive, "city2_night");

			// "2.5 minutes" gives 2.5 × 60 = 150.
			item.description = "You have to survive\nfor 2.5 minutes";
			
			item.startPosition = new Vector3(309.1f, 46.88f, 527.6f);
			item.startRotation = new Vector3(0f, 132.72f, 0f);
			
			item.gameDuration = 150f;

			item.moneyBonus = 1700;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 18";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city1_day");

			item.description = "Complete 4 waves";
			item.wavesCount = 4;
			
			item.startPosition = new Vector3(24.6f, 2.88f, 174.2f);
			item.startRotation = new Vector3(0f, 180f, 0f);
			
			item.gameDuration = 120f;

			item.moneyBonus = 1750;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 19";
		}
		
		{
			// The same start position and rotation as MISSION 26, another Find mission at
			// city2_night.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Find, "city2_night");

			item.description = "Find and kill all enemies";
			
			item.startPosition = new Vector3(360.5f, 29.8f, 539.3f);
			item.startRotation = new Vector3(0f, 350.8f, 0f);
			
			item.gameDuration = 120f;

			item.moneyBonus = 1750;

			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 20";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city1_day");

			item.description = "Do 5 headshots\nin 2 minutes";
			// A headshot goal: an Attack mission with headshotsCount in place of killsCount.
			// Missions 20, 22, 25, 30 and 35 use this form, and none of them sets killsCount.
			item.headshotsCount = 5;
			
			item.startPosition = new Vector3(90f, 60f, -102.3f);
			item.startRotation = new Vector3(0f, 270f, 0f);
			
			item.gameDuration = 120f;
			
			item.moneyBonus = 1800;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 21";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Defend, "city2_day");

			// Missions 16 and 29 also use the Defend goal with their own descriptions, while the
			// GoalType stays the same.
			item.description = "Defend the bus\nfrom enemies";
			item.gameDuration = 130f;
			
			item.startPosition = new Vector3(458.5f, 47.4f, 551.3f);
			item.startRotation = new Vector3(0f, 291.5f, 0f);
			
			item.moneyBonus = 1800;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 22";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city1_day");

			item.description = "Do 3 headshots\nin 2 minutes";
			item.headshotsCount = 3;
			
			item.startPosition = new Vector3(163.53f, 128.54f, -102.3f);
			item.startRotation = new Vector3(0f, 270f, 0f);
			
			item.gameDuration = 120f;
			
			item.moneyBonus = 1850;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 23";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city2_day");

			item.description = "Complete 4 waves";
			item.wavesCount = 4;
			
			// MISSION 23 and MISSION 24 share this start position and rotation. They differ only
			// in wavesCount, description and moneyBonus.
			item.startPosition = new Vector3(232.05f, 35.38f, 699.6f);
			item.startRotation = new Vector3(0f, 174f, 0f);

			item.moneyBonus = 1900;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 24";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city2_day");

			item.description = "Complete 5 waves";
			item.wavesCount = 5;
			
			item.startPosition = new Vector3(232.05f, 35.38f, 699.6f);
			item.startRotation = new Vector3(0f, 174f, 0f);

			item.moneyBonus = 1950;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 25";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city1_day");

			item.description = "Do 12 headshots\nin 3 minutes";
			item.headshotsCount = 12;
			
			item.startPosition = new Vector3(164.882f, 128.54f, -102.3f);
			item.startRotation = new Vector3(0f, 270f, 0f);
			
			item.gameDuration = 180f;
			
			item.moneyBonus = 2000;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 26";
		}
		
		{
			// Its gameDuration is 260, compared with 120 for MISSION 19 from the same start.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Find, "city2_night");

			item.description = "Find and kill all enemies";

			item.startPosition = new Vector3(360.5f, 29.8f, 539.3f);
			item.startRotation = new Vector3(0f, 350.8f, 0f);
			
			item.gameDuration = 260f;
			
			item.moneyBonus = 2000;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 27";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Survive, "city2_day");

			item.description = "You have to survive\nfor 2 minutes";
			
			item.startPosition = new Vector3(436.91f, 2.38f, 493.4f);
			item.startRotation = new Vector3(0f, 284f, 0f);
			
			item.gameDuration = 120f;
			
			item.moneyBonus = 2000;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 28";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city2_day");

			item.description = "Kill 45 enemies\nin 5 minutes";
			item.killsCount = 45;
			
			item.startPosition = new Vector3(314.899f, 30.5f, 595.763f);
			item.startRotation = new Vector3(0f, 132f, 0f);

			item.gameDuration = 300f;

			item.moneyBonus = 2050;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 29";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Defend, "city1_day");

			item.description = "Don't let enemies to\ntake the car";
			item.gameDuration = 120f;
			
			item.startPosition = new Vector3(22.56f, 3f, -114.19f);
			item.startRotation = new Vector3(0f, 20f, 0f);

			item.moneyBonus = 2100;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 30";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city2_night");

			item.description = "Do 10 headshots\nin 1 minute";
			item.headshotsCount = 10;
			
			item.startPosition = new Vector3(440.5f, 35.75f, 398.3f);
			item.startRotation = new Vector3(0f, 326f, 0f);
			
			item.gameDuration = 60f;
			
			item.moneyBonus = 2150;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 31";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Waves, "city1_day");

			item.description = "Defeat 5 waves";
			// Five waves with no gameDuration set, the same pattern as MISSION 24.
			item.wavesCount = 5;
			
			item.startPosition = new Vector3(14.9f, 105.6f, 13.9f);
			item.startRotation = new Vector3(0f, 157f, 0f);

			item.moneyBonus = 2200;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 32";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Survive, "city2_day");

			item.description = "Survive enemy attack\nfor 2 minutes";
			
			item.startPosition = new Vector3(198.8f, 2.8f, 679.9f);
			item.startRotation = new Vector3(0f, 93.3f, 0f);
			
			item.gameDuration = 120f;
			
			item.moneyBonus = 2250;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 33";
		}
		
		{
			// Run missions 4, 11, 33 and 34 all set gameDuration and no kill count.
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Run, "city2_night");

			item.description = "Don't let enemies\nto run away";
			
			item.startPosition = new Vector3(332.74f, 2.8f, 422.4f);
			item.startRotation = new Vector3(0f, 0f, 0f);
			
			item.gameDuration = 100f;
			
			item.moneyBonus = 2300;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 34";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Run, "city1_day");

			item.description = "Don't let enemies\nto run away";
			
			item.startPosition = new Vector3(-25.93f, 2.8f, 164.08f);
			item.startRotation = new Vector3(0f, 180f, 0f);
			
			item.gameDuration = 100f;
			
			item.moneyBonus = 2400;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			levelIndex++; levelName = "MISSION 35";
		}
		
		{
			Level item = new Level(levelIndex, levelName, Level.LevelType.Mission, Level.GoalType.Attack, "city2_day");

			item.description = "Do 25 headshots\nin 5 minutes";
			item.headshotsCount = 25;
			
			item.startPosition = new Vector3(314.899f, 30.5f, 595.763f);
			item.startRotation = new Vector3(0f, 132f, 0f);
			
			item.gameDuration = 300f;
			
			item.moneyBonus = 2500;
			
			this.levelNameMap.Add(levelIndex, levelName);
			this.levels.Add(levelName, item);
			// The last block sets no next name. levelIndex finishes at 35, the same as
			// getLevelCount.
			levelIndex++;
		}
	}

	/// <summary>
	/// Returns 35 after construction, so getByIndex accepts indices 0 through 34.
	/// </summary>
	public int getLevelCount()
	{
		return this.levelNameMap.Count;
	}

	/// <summary>
	/// Returns the internal dictionary itself rather than a copy, so any change a caller makes is
	/// seen by every later lookup.
	/// </summary>
	public Dictionary<String, Level> getLevels()
	{
		return this.levels;
	}

	/// <summary>
	/// The GameObject's name must equal a mission name such as "MISSION 3". If no name matches,
	/// TryGetValue leaves level null and the next line throws NullReferenceException.
	/// </summary>
	public void attachGameObject(GameObject gameObject)
	{
		Level level = null;
		this.levels.TryGetValue(gameObject.name, out level);
		level.gameObject = gameObject;
	}

	/// <summary>
	/// A two-step lookup: index to name through levelNameMap, then name to Level. It returns null
	/// for any index outside 0..34, for example getByIndex(35) or getByIndex(-1).
	/// </summary>
	public Level getByIndex(int index)
	{
		string key = null;
		if (this.levelNameMap.TryGetValue(index, out key))
		{
			Level result = null;
			if (this.levels.TryGetValue(key, out result))
			{
				return result;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Returns the value as last loaded or set; it does not read PlayerPrefs again.
	/// </summary>
	public int getCurrentLevelID()
	{
		return currentLevelID;
	}

	public void setupCurrentLevel()
	{
		// A saved value takes priority. On first run the ID becomes 0 and is written back, so the
		// key exists from then on.
		if (PlayerPrefs.HasKey("Level"))
		{
			currentLevelID = PlayerPrefs.GetInt("Level");
		}
		else
		{
			currentLevelID = 0;
			PlayerPrefs.SetInt("Level", 0);
		}
	}

	public void increaseLevel()
	{
		// No upper bound is applied here. Once the ID reaches 35, getByIndex returns null for it.
		currentLevelID = currentLevelID + 1;
		// Stored under the "Level" key that setupCurrentLevel reads.
		PlayerPrefs.SetInt("Level", currentLevelID);
	}

	public void setLevel(int id)
	{
		// Accepts any int without a range check and stores it the same way increaseLevel does.
		currentLevelID = id;
		PlayerPrefs.SetInt("Level", currentLevelID);
	}
}
