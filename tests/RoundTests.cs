/*
 * Plays whole rounds and checks how each level type starts, counts its goals, ends and pays out
 * stars. Rounds are driven by Scenes.enter with a trigger name, by Play.crash and by passing
 * frames, while GameManager holds the round's state and PlayerModel the saved stars. PlayerPrefs
 * is cleared before each test, so saved stars start at zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests {
	public RoundTests() {
		PlayerPrefs.DeleteAll();
	}

	static string[] childNames(Transform parent) {
		return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject.name).ToArray();
	}

	[Fact]
	public void roundWithNothingChosenIsTheDefaultVehiclesOpenWorld() {
		// With no vehicle and no level chosen, loading a round falls back to Suzuki Katana's level
		// 6 as an open-world round.
		Registry.setSelectedVehicle(string.Empty);
		GameManager.instance.setCurrentLevel((Level)null);
		Scenes.loadRound();
		Assert.Equal("Suzuki Katana", Registry.getSelectedVehicle());
		Assert.Equal(6, GameManager.instance.getCurrentLevel().id);
		Assert.IsType<FreeType>(GameManager.gameTypeHandler);
	}

	[Fact]
	public void roundStartPlacesAndSetsUpTheChosenVehicleWithTheLevelsWeather() {
		Transform bike = Play.round(4, "Yamaha R1").cameraController.target;
		Assert.IsType<RacingType>(GameManager.gameTypeHandler);
		Assert.Equal(1.2f, bike.position.y, 3);
		BikeControl.BikeSetting setting = bike.GetComponent<BikeControl>().bikeSetting;
		Assert.Equal(500f, setting.bikePower, 3);
		Assert.Equal(137500f, setting.brakePower, 3);
		Assert.Equal(180f, setting.LimitForwardSpeed, 3);
		// Level 4 brings snow and wind effects as child objects of the bike, level 2 brings rain
		// and level 0 none; the names are compared in child order.
		Assert.Equal(new[] { "Weather/Snow", "Weather/SnowWind" }, childNames(bike).Where(n => n.StartsWith("Weather")));

		bike = Play.round(2).cameraController.target;
		Assert.IsType<OffroadType>(GameManager.gameTypeHandler);
		Assert.Equal(new[] { "Weather/Rain" }, childNames(bike).Where(n => n.StartsWith("Weather")));
		Assert.DoesNotContain(childNames(Play.round(0).cameraController.target), n => n.StartsWith("Weather"));
	}

	[Fact]
	public void racingFinishWinsWithStarsByElapsedTime() {
		GameScript round = Play.round(0);
		// Play.round already ran one frame, so 41 frames, about 1 s, pass before the finish, well
		// inside the time for 3 stars.
		Play.frames(40);
		Scenes.enter(round, "Finish");
		Assert.True(GameManager.instance.isWin);
		Assert.Equal(3, PlayerModel.instance.getLevelStars("Suzuki Katana", 0));

		// goodFinishTime is 40: up to 50 s gives 2 stars, later 1.
		GameManager.instance.gameStartTime = Time.time - 50;
		Assert.Equal(2, GameManager.gameTypeHandler.calculateLevelStars());
		GameManager.instance.gameStartTime = Time.time - 50.5f;
		Assert.Equal(1, GameManager.gameTypeHandler.calculateLevelStars());
	}

	[Fact]
	public void checkpointsCountEachEventAndWinAtTheNeededCount() {
		GameScript round = Play.round(1);
		Assert.Equal("0/3", GameManager.instance.checkPointInfo);
		Scenes.enter(round, "Checkpoint1");
		// The same checkpoint entered twice counts twice, so the count reaches 2/3 without
		// Checkpoint2.
		Scenes.enter(round, "Checkpoint1");
		Assert.Equal("2/3", GameManager.instance.checkPointInfo);
		Assert.False(GameManager.instance.isGameFinished);
		Scenes.enter(round, "Checkpoint2");
		Assert.True(GameManager.instance.isWin);
	}

	[Fact]
	public void starsOfCheckpointAndOffroadLevelsFollowTheTimeLeft() {
		Play.round(1);
		// goodFinishTime is 30: 19.5 s or more left gives 2 stars.
		foreach (AbstractType type in new AbstractType[] { new CheckPointsType(), new OffroadType() }) {
			GameManager.instance.timerTime = 30;
			Assert.Equal(3, type.calculateLevelStars());
			GameManager.instance.timerTime = 19.5f;
			Assert.Equal(2, type.calculateLevelStars());
			GameManager.instance.timerTime = 19.4f;
			Assert.Equal(1, type.calculateLevelStars());
		}
	}

	[Fact]
	public void offroadFinishWinsOnlyOnceEveryRegisteredCheckpointIsPassed() {
		GameScript round = Play.round(2);
		Assert.Equal("0/3", GameManager.instance.checkPointInfo);
		Scenes.enter(round, "Checkpoint1");
		Scenes.enter(round, "Checkpoint2");
		// A finish reached while one registered checkpoint is still missing does not end the
		// round.
		Scenes.enter(round, "Finish");
		Assert.False(GameManager.instance.isGameFinished);
		Scenes.enter(round, "Checkpoint3");
		Scenes.enter(round, "Finish");
		Assert.True(GameManager.instance.isWin);
	}

	[Fact]
	public void jumpFinishWinsWithThreeStars() {
		Scenes.enter(Play.round(3), "Finish");
		Assert.True(GameManager.instance.isWin);
		Assert.Equal(3, PlayerModel.instance.getTotalStars());
	}

	[Fact]
	public void openWorldHasNoGoalAndNoTimeLimit() {
		GameScript round = Play.round(6);
		Scenes.enter(round, "Checkpoint1");
		Scenes.enter(round, "Finish");
		Play.frames(80);
		Assert.False(GameManager.instance.isGameFinished);
		Assert.Equal(string.Empty, GameManager.instance.checkPointInfo);
		Assert.Equal(0f, GameManager.instance.timerTime);
	}

	[Fact]
	public void timeLimitCountsDownToDeath() {
		Play.round(1);
		// Together with Play.round's frame that is 40 frames, 1 s, so 59 left means the timer
		// started at 60.
		Play.frames(39);
		Assert.Equal(59f, GameManager.instance.timerTime, 3);
		GameManager.instance.timerTime = 0.02f;
		// One 0.025 s frame takes 0.02 past zero, which fails the round; the 40 frames after it
		// show the timer stops instead of going further below zero.
		Play.frames(1);
		Assert.Equal("TIME PASSED", GameManager.instance.failureReason);
		Play.frames(40);
		Assert.True(GameManager.instance.timerTime > -0.01f);
	}

	[Fact]
	public void crashKillsThenStopsTimeFiveSecondsLaterAndMutesTheBike() {
		GameScript round = Play.round(0);
		Play.crash(round);
		Assert.Equal("CRASH...", GameManager.instance.failureReason);
		Assert.Equal(0, Registry.getInt("FullyDamaged"));
		// With Play.crash's frame this makes 196 frames, 4.9 s, and time still runs; 10 frames
		// more, 5.15 s, pass the five-second mark.
		Play.frames(195);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(round.cameraController.target.GetComponent<AudioSource>().enabled);
		Play.frames(10);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(round.cameraController.target.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void winSavesOnlyAnImprovementAndGrantsOnce() {
		PlayerModel.instance.setLevelStars("Suzuki Katana", 3, 1);
		PlayerModel.instance.setTotalStars(10);
		GameScript round = Play.round(3);
		Scenes.enter(round, "Finish");
		// The level held 1 star and the win gives 3, so only the difference of 2 is added to the
		// 10 already held.
		Assert.Equal(12, PlayerModel.instance.getTotalStars());
		Assert.Equal(3, PlayerModel.instance.getLevelStars("Suzuki Katana", 3));
		// Reaching 12 stars reports Ducati Monster, the vehicle the garage tests unlock at 12
		// stars.
		Assert.Equal("New Achievement: Ducati Monster\n", GameManager.instance.gameInfo);

		// A second finish, and a crash after the finish, change nothing.
		Scenes.enter(round, "Finish");
		Play.crash(round);
		Assert.Equal(12, PlayerModel.instance.getTotalStars());
		Assert.Equal(string.Empty, GameManager.instance.failureReason);

		// Playing it again at 3 stars is no improvement.
		Scenes.enter(Play.round(3), "Finish");
		Assert.Equal(12, PlayerModel.instance.getTotalStars());
		Assert.Equal(string.Empty, GameManager.instance.gameInfo);
	}

	[Fact]
	public void starAchievementsAreReportedOnceEach() {
		PlayerModel.instance.setTotalStars(133);
		Scenes.enter(Play.round(3), "Finish");
		// 133 plus the level's 3 stars is 136, and each star achievement passed on the way is
		// reported in turn.
		Assert.Equal("New Achievement: Professional \nNew Achievement: Champion \nNew Achievement: Absolute Champion \n", GameManager.instance.gameInfo);
		Scenes.enter(Play.round(3, "Ducati Monster"), "Finish");
		// Ducati Monster's level 3 adds another 3 stars, but no further achievement is reached.
		Assert.Equal(139, PlayerModel.instance.getTotalStars());
		Assert.Equal(string.Empty, GameManager.instance.gameInfo);
	}
}
