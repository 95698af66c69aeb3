/*
 * xUnit facts drive the host's scenes with frame counts and key names, as a player would, then
 * read positions, speeds, scores, texture offsets and the printed sound lines. Each fact begins
 * with Host.Load, but the input, the physics contact set, the host's level and the scene list are
 * static and shared, so the facts depend on running one after another inside this single class.
 * Serve and Score put the ball somewhere directly, and Sounds captures what a piece of play writes
 * to the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Plays the host's scenes frame by frame with keys, as a player would. One class: the engine's state is shared.
public class GameTests {
	[Fact]
	public void DownThenReturnOpensStageTwoAndTheBallMoves () {
		Host.Load (0);
		Host.Run (1, "down");
		Host.Run (1);
		Host.Run (1, "return");
		Assert.Equal (2, Host.level);
		Host.Run (60);
		Assert.NotEqual (new Vector2 (40, 30), new Vector2 (Ball.transform.position.x, Ball.transform.position.y));
	}

	[Fact]
	public void MenuWrapsItsChoiceOpensStagesAndQuits () {
		Host.Load (0);
		Host.Run (1, "up");
		Assert.Equal (2.0f / 3.0f, Host.Offset ("Menu").y, 3);
		Host.Run (1, "down");
		Assert.Equal (0.0f, Host.Offset ("Menu").y, 3);
		Host.Run (1);
		Host.Run (1, "down");
		Assert.Equal (1.0f / 3.0f, Host.Offset ("Menu").y, 3);
		Host.Run (1);
		Host.Run (1, "up");
		Host.Run (1, "return");
		Assert.Equal (1, Host.level);
		Host.Load (0);
		Host.Run (1, "up");
		Assert.False (Host.Run (1, "return"));
	}

	[Fact]
	public void RacketsMoveWithTheirKeysStopWhenLetGoAndWaitAfterAGoal () {
		Host.Load (1);
		// At 40 units a second, 30 frames of a sixtieth move a racket 20: w lifts Racket1 from 30
		// to 50 and l lowers Racket2 from 30 to 10.
		Host.Run (30, "w", "l");
		Assert.Equal (50, Y ("Racket1"), 3);
		Assert.Equal (10, Y ("Racket2"), 3);
		Host.Run (10);
		// Fifteen frames move each racket 10: s takes Racket1 from 50 to 40 and o takes Racket2
		// from 10 to 20.
		Host.Run (15, "s", "o");
		Assert.Equal (40, Y ("Racket1"), 3);
		Assert.Equal (20, Y ("Racket2"), 3);
		Score (1);
		Assert.Equal (30, Y ("Racket1"), 3);
		Assert.Equal (30, Y ("Racket2"), 3);
		// Thirty frames after the goal, Racket1 has still not moved. Both rackets move on the
		// frame after that.
		Host.Run (30, "w", "o");
		Assert.Equal (30, Y ("Racket1"), 3);
		Host.Run (1, "w", "o");
		Assert.True (Y ("Racket1") > 30 && Y ("Racket2") > 30);
	}

	[Fact]
	public void BallBouncesAtItsSpeedAndGoalsScoreUpToTheMenu () {
		Host.Load (1);
		// Served at 45 degrees, the ball climbs about 0.47 a frame from y 30. It first overlaps
		// the top wall above y 59, at about frame 62.
		Assert.Contains ("sound colwall", Sounds (() => Host.Run (70)));
		Assert.True (Ball.rigidbody.velocity.y < 0);
		// Ball.Update scales this unit direction to its speed of 40. The ball then moves 0.67 a
		// frame and meets Racket1 at x 10 below x 12, on the third frame.
		Serve (14, 30, -1, 0);
		Assert.Contains ("sound colrac", Sounds (() => Host.Run (6)));
		Assert.True (Ball.rigidbody.velocity.x > 0);
		Assert.Equal (40, Ball.rigidbody.velocity.magnitude, 3);
		Assert.Contains ("sound goal", Sounds (() => Score (2)));
		Assert.Equal (0, Ball.Score1);
		Assert.Equal (1, Ball.Score2);
		Assert.Equal (40, Ball.transform.position.x);
		// The empty frame lets physics see the ball away from Goal1 and drop that contact. Without
		// it the next serve would still count as touching, and no goal would register. Six more
		// goals bring Score2 to 7, which loads the menu.
		for (int i = 0; i < 6; i++) {
			Host.Run (1);
			Score (2);
		}
		Assert.Equal (0, Host.level);
	}

	[Fact]
	public void EachPointMovesItsDigitStripOneEighth () {
		Host.Load (1);
		Score (1);
		// Scores change during physics, after the digits' Update, so one more frame is needed
		// before the strips show them. No points sits at 0.875 and one point at 0.875 - 0.125 =
		// 0.75.
		Host.Run (1);
		Assert.Equal (0.75f, Host.Offset ("score1").x, 3);
		Assert.Equal (0.875f, Host.Offset ("score2").x, 3);
	}

	[Fact]
	public void LineKeepsItsEndsAtThirtyAndRedrawsEveryThirdFrame () {
		Host.Load (1);
		Host.Run (3);
		LineRenderer line = GameObject.Find ("Line").GetComponent<LineRenderer> ();
		Vector3 middle = line.GetPosition (10);
		for (int i = 0; i < 21; i++) {
			// The 21 points are 4 apart across x 0 to 80. Both ends stay at y 30 and the middle
			// points lie within the field's 0 to 60.
			Assert.Equal (i * 4.0f, line.GetPosition (i).x, 3);
			Assert.InRange (line.GetPosition (i).y, i % 20 == 0 ? 30 : 0, i % 20 == 0 ? 30 : 60);
		}
		// The first three frames drew the line. It stays the same for two frames and is drawn
		// again on the sixth.
		Host.Run (2);
		Assert.Equal (middle, line.GetPosition (10));
		Host.Run (1);
		Assert.NotEqual (middle, line.GetPosition (10));
	}

	[Fact]
	public void EachSoundHandlerPlaysItsOwnClip () {
		Host.Load (1);
		string[] played = Sounds (() => {
			// The handlers are called directly, with no collision, so each clip is checked alone
			// and in order.
			foreach (string name in new[] { "GetSE", "UseSE", "FinSE", "RacSE", "WallSE", "GoalSE" }) GameObject.Find ("SE").SendMessage (name);
		});
		Assert.Equal (new[] { "sound itemget", "sound itemuse", "sound itemfin", "sound colrac", "sound colwall", "sound goal" }, played);
	}

	[Fact]
	public void ThePlayerWhoSentTheBallThroughTheBoxGetsAnItem () {
		Host.Load (2);
		// The ball starts inside the central box moving right, so the first frame gives player 1
		// an item.
		Assert.Contains ("sound itemget", Sounds (() => Host.Run (1)));
		Assert.Contains (Items.p1item, new[] { new Vector2 (0, 1), new Vector2 (0, 2), new Vector2 (1, 1), new Vector2 (1, 3), new Vector2 (2, 3) });
		Assert.Equal (new Vector2 (0, 0), Items.p2item);
		// Moving left at 0.67 a frame, the ball leaves the box at 46.33 on the first frame and
		// enters again at 45.67 on the second. Then the box sees a leftward velocity and gives the
		// item to player 2.
		Serve (47, 30, -1, 0);
		Host.Run (2);
		Assert.NotEqual (new Vector2 (0, 0), Items.p2item);
	}

	[Fact]
	public void PowerShotSpeedsTheBallWhileItTouchesTheRacket () {
		Stage2 ();
		Items.p1item = new Vector2 (0, 1);
		Serve (14, 30, -1, 0);
		// a is player 1's item key. The item begins on the frame the key goes down.
		Assert.Contains ("sound itemuse", Sounds (() => Host.Run (1, "a")));
		float fastest = 0;
		for (int i = 0; i < 6; i++) {
			Host.Run (1);
			fastest = Math.Max (fastest, Ball.Speed);
		}
		Assert.Equal (60, fastest, 3);
		Assert.Equal (40, Ball.Speed, 3);
	}

	[Fact]
	public void StealthHidesTheBallUntilItIsBackInRange () {
		Stage2 ();
		Items.p1item = new Vector2 (0, 2);
		Serve (14, 30, -1, 0);
		Host.Run (1, "a");
		Host.Run (5);
		Assert.False (Ball.renderer.enabled);
		for (int i = 0; i < 60 && !Ball.renderer.enabled; i++) Host.Run (1);
		Assert.True (Ball.renderer.enabled);
		Assert.InRange (Vector3.Distance (Ball.transform.position, new Vector3 (80, 30, 0)), 25, 35);
	}

	[Fact]
	public void ReverseTurnsTheOpponentsRacketForItsTime () {
		Stage2 ();
		Items.p1item = new Vector2 (1, 1);
		Host.Run (1, "a");
		// Reversed, o lowers Racket2 by 20 in 30 frames instead of lifting it, taking it from 30
		// to 10. After 600 more frames, its speed is back to 40.
		Host.Run (30, "o");
		Assert.Equal (10, Y ("Racket2"), 3);
		Host.Run (600);
		Assert.Equal (40, GameObject.Find ("Racket2").GetComponent<Racket2> ().speed);
	}

	[Fact]
	public void SlowHalvesTheOpponentsRacketForItsTime () {
		Stage2 ();
		Items.p1item = new Vector2 (1, 3);
		Items.p2item = new Vector2 (1, 3);
		Host.Run (1, "a");
		// At half speed, 30 frames of o move Racket2 only 10, from 30 to 40. k then uses player
		// 2's Slow on Racket1, with the same result.
		Host.Run (30, "o");
		Assert.Equal (40, Y ("Racket2"), 3);
		Host.Run (600);
		Host.Run (1, "k");
		Host.Run (30, "w");
		Assert.Equal (40, Y ("Racket1"), 3);
		Host.Run (600);
		Assert.Equal (40, GameObject.Find ("Racket1").GetComponent<Racket1> ().speed);
		Assert.Equal (40, GameObject.Find ("Racket2").GetComponent<Racket2> ().speed);
	}

	[Fact]
	public void ThiefTakesAPointOffTheOpponentButNeverBelowZero () {
		Stage2 ();
		Items.p1item = new Vector2 (2, 3);
		Host.Run (1, "a");
		// Player 2 has no points, so the stolen point leaves Score2 at 0.
		Score (1);
		Assert.Equal (0, Ball.Score2);
		Score (2);
		Items.p1item = new Vector2 (2, 3);
		// The second use takes back player 2's one point as player 1 scores, so the score stands
		// at 2 to 0. After the third use player 2 scores first, and the score ends 3 to 1.
		Host.Run (1, "a");
		Score (1);
		Assert.Equal (2, Ball.Score1);
		Assert.Equal (0, Ball.Score2);
		Items.p1item = new Vector2 (2, 3);
		Host.Run (1, "a");
		Score (2);
		Score (1);
		Assert.Equal (3, Ball.Score1);
		Assert.Equal (1, Ball.Score2);
	}

	[Fact]
	public void ItemKeysStartNothingWithoutTheirItemOrWhileAnotherWorks () {
		Stage2 ();
		Items.p2item = new Vector2 (1, 3);
		// Player 2's item is not started by player 1's key, and it stays held.
		Assert.DoesNotContain ("sound itemuse", Sounds (() => Host.Run (1, "a")));
		Assert.Equal (new Vector2 (1, 3), Items.p2item);
		Items.p1item = new Vector2 (1, 1);
		Host.Run (1);
		Host.Run (1, "a");
		// Reverse is still running, so k neither starts player 2's Slow nor slows Racket1.
		Host.Run (1, "k");
		Assert.Equal (new Vector2 (1, 3), Items.p2item);
		Assert.Equal (40, GameObject.Find ("Racket1").GetComponent<Racket1> ().speed);
	}

	// Stage 2 with the ball bouncing up and down at x 20, away from the rackets and the item box.
	static void Stage2 () {
		Host.Load (2);
		// Serving before the first frame moves the ball out of the item box, so neither player
		// starts with an item. The frame then sets its speed to 40.
		Serve (20, 30, 0, 1);
		Host.Run (1);
	}

	static void Serve (float x, float y, float dx, float dy) {
		// Only the direction counts: the next Update rescales the velocity to Ball.Speed.
		Ball.transform.position = new Vector3 (x, y, 0);
		Ball.rigidbody.velocity = new Vector3 (dx, dy, 0);
	}

	// The ball goes into the other player's net.
	static void Score (int player) {
		// From 78.5 the ball moves 0.67 to 79.17, past x 79, where it meets Goal2. From 1.5 it
		// reaches 0.83, inside Goal1.
		if (player == 1) Serve (78.5f, 30, 1, 0);
		else Serve (1.5f, 30, -1, 0);
		Host.Run (1);
	}

	static string[] Sounds (Action play) {
		TextWriter screen = Console.Out;
		StringWriter speaker = new StringWriter ();
		Console.SetOut (speaker);
		play ();
		Console.SetOut (screen);
		return speaker.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// The ball is looked up every time, because each Load builds a new one.
	/// </summary>
	static Ball Ball { get { return GameObject.Find ("Ball").GetComponent<Ball> (); } }
	static Itemget2 Items { get { return GameObject.Find ("Itemget2").GetComponent<Itemget2> (); } }
	static float Y (string name) { return GameObject.Find (name).transform.position.y; }
}
