/*
 * Drives whole matches through Play.Game, which opens a fresh menu, taps a side, seeds
 * UnityEngine.Random and taps play, then moves scaled time with Session.Run commands such as wait,
 * touch, part, hit and tap. Each fact reads scene objects back through Host.Find and checks one
 * part of play: looks chosen by seed, kicking and jumping, the computer side, goals and outs,
 * restart and menu buttons, camera, paintballs, sounds and the fader. The text that Session.Run
 * returns is compared as scene, red and blue score, and time scale, e.g. "Game 1:0 x0.1".
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	static bool Active(string name) { return Host.Find(name).activeInHierarchy; }
	static GameObject Obj(string name) { return Host.Find(name); }

	[Fact]
	public void EachLookSetsItsGravityKitsBallonsAndJump()
	{
		// Each row pairs a seed with the gravity, first red kit sprite, balloon visibility and
		// jump height it must give. Seeds 1 and 7 share these values and differ only in the
		// ushanka alpha checked below.
		foreach (var (seed, gravity, kit, ballons, jump) in new[] { (1, -4f, "body", false, 30f), (7, -4f, "body", false, 30f),
			(8, -0.5f, "cosmo2", true, 80f), (11, -0.3f, "aqua2", true, 80f), (17, -4f, "halflife2", false, 30f) })
		{
			RGame g = Play.Game("playred", seed);
			Assert.Equal((gravity, kit, ballons, jump), (Physics.gravity.y, g.clothsRED[0].spriteRendener.sprite.name, Active("ballon0"), g.player.visota));
			// The ?. makes a backpack with no sprite compare as null, which every seed except 11
			// expects.
			Assert.Equal(seed == 11 ? "aqua6" : null, g.clothsRED[1].backpack.sprite?.name);
			Assert.Equal(seed == 7 ? 1f : 0f, g.ushanka.color.a);
			Assert.Equal(seed == 17, Active("red1fomka"));
		}
	}

	[Fact]
	public void MatchStartsAtFullSpeedWithTheStoredScoreAndShowsTheBallLater()
	{
		RGame g = Play.Game("playred", 3);
		// Seed 3 gives the default look, with full time scale and the pivo sprite opaque. The red
		// digit shows the stored score, 0 on a fresh session.
		Assert.Equal((1f, 1f, true, false), (Time.timeScale, g.pivo.color.a, g.buhoymode, g.paintmode));
		Assert.Equal("digit0", Play.Get<SpriteRenderer>("rednum").sprite.name);
		Assert.False(Active("ball"));
		// Half a second of game time is what it takes for the ball to be shown.
		Session.Run("wait 0.5");
		Assert.True(Active("ball"));
		// Seed 2 switches to paint mode instead, which hides pivo and shows red1paint.
		g = Play.Game("playred", 2);
		Assert.True(g.paintmode && !g.buhoymode && g.pivo.color.a == 0 && Active("red1paint"));
	}

	[Fact]
	public void PressSwingsTheLegAndHoldingJumpsOnlyFromTheGround()
	{
		RGame g = Play.Game("playblu", 1);
		RPlayer p = g.player2;
		GameObject button = Obj("blu");
		// Stopping source 0 first means the isPlaying check below can only pass if the press
		// started it.
		AudioManager.audioSources[0].Stop();
		Play.Frame(TouchPhase.Began, button);
		Play.Frame(TouchPhase.Stationary, button);
		Play.Frame(TouchPhase.Stationary, button);
		// While the button is held, the motor drives at footDown, the joint limit is maxLimit and
		// layers 8 and 13 still collide. After release these become footUp and ignored.
		Assert.Equal((p.footDown, p.maxLimit, false), (p.jointe.motor.targetVelocity, p.jointe.limits.max, Physics.GetIgnoreLayerCollision(8, 13)));
		Assert.True(AudioManager.audioSources[0].isPlaying);
		for (int i = 0; i < 6; i++) Play.Frame(TouchPhase.Stationary, button);
		Assert.True(p.rigidbody.velocity.y > 0);
		Host.Part(p.gameObject, Obj("ground"));
		for (int i = 0; i < 6; i++) Play.Frame(TouchPhase.Stationary, button);
		float lift = p.rigidbody.velocity.y;
		Host.Touch(p.gameObject, Obj("ground"));
		for (int i = 0; i < 6; i++) Play.Frame(TouchPhase.Stationary, button);
		Assert.Equal(lift, p.rigidbody.velocity.y);
		Play.Frame(TouchPhase.Ended, button);
		Play.Frame(null);
		Assert.Equal((p.footUp, true), (p.jointe.motor.targetVelocity, Physics.GetIgnoreLayerCollision(8, 13)));
		Session.Run("hold blu 0.2");
		Assert.True(p.rigidbody.velocity.y > lift);
	}

	[Fact]
	public void HeadOnTheGroundStopsTheJumpButNotInSpace()
	{
		RGame g = Play.Game("playblu", 1);
		Session.Run("touch blu1head ground");
		Session.Run("wait 0.1");
		// A head touching the ground drops the jump height to 0, leaving restores 30. Seed 8's
		// look with its height of 80 is not affected.
		Assert.Equal(0, g.player2.visota);
		Session.Run("part blu1head ground");
		Session.Run("wait 0.1");
		Assert.Equal(30, g.player2.visota);
		g = Play.Game("playblu", 8);
		Session.Run("touch blu1head ground");
		Session.Run("wait 0.1");
		Assert.Equal(80, g.player2.visota);
	}

	[Fact]
	public void ComputerJumpsWhenTheBallIsInFrontAndTheZoneSetsItsRange()
	{
		// At first no jump is running. After 0.6 s the computer side has started with its player's
		// motor at footDown, while the human blue player has not.
		RGame g = Play.Game("playblu", 1);
		Assert.False(g.jumping);
		Session.Run("wait 0.6");
		Assert.True(g.player1.Started);
		Assert.Equal(g.player.footDown, g.player.jointe.motor.targetVelocity);
		Assert.False(g.player2.Started);
		Session.Run("touch ball aizone");
		// The ball inside aizone narrows maxRange to 50; leaving it restores 80.
		Assert.Equal(50, g.maxRange);
		Session.Run("part ball aizone");
		Assert.Equal(80, g.maxRange);
	}

	[Fact]
	public void ComputerJumpsOnItsRandomRoll()
	{
		RGame g = Play.Game("playred", 1);
		// With the ball collider far off at (5, 5) and maxRange 1, the ball is not in reach, so
		// within 3.5 s the computer's kick or jump has to come from its random roll.
		Obj("ballcol").transform.position = new Vector3(5, 5);
		g.maxRange = 1;
		Session.Run("wait 3.5");
		Assert.True(g.player2.jointe.motor.targetVelocity == g.player2.footDown || g.jumping);
		Assert.NotEqual(g.player.footDown, g.player.jointe.motor.targetVelocity);
	}

	[Fact]
	public void BallVariantAndHitSoundBySpeedButNotInSlowMotion()
	{
		RGame g = Play.Game("playred", 1);
		Session.Run("wait 0.5");
		RBallCol c = Play.Get<RBallCol>("ballcol");
		// Maps c.randome to a sprite index: randome 2 gives "ball3", and randome 0 and 1 both give
		// "ball0".
		int[] sprite = { 0, 0, 3, 1, 2 };
		Assert.Equal("ball" + sprite[c.randome], c.ball.sprite.name);
		Assert.True(c.sphere.enabled != c.capsule.enabled);
		// A hit at speed (1, 1) plays source 1 at volume 2. After the ball touches out, time is
		// slowed and the same hit stays silent.
		c.rigidbody.velocity = new Vector3(1, 1);
		Session.Run("hit ballcol ground");
		Assert.True(AudioManager.audioSources[1].isPlaying && AudioManager.audioSources[1].volume == 2);
		AudioManager.audioSources[1].Stop();
		Session.Run("touch ball out");
		Session.Run("hit ballcol ground");
		Assert.False(AudioManager.audioSources[1].isPlaying);
		Play.Game("playred", 17);
		Session.Run("wait 0.5");
		Assert.Equal("ball4", Play.Get<RBallCol>("ballcol").ball.sprite.name);
	}

	[Fact]
	public void GoalScoresForTheOtherSideReportsAndReloads()
	{
		Play.Game("playred", 3);
		Session.Run("wait 0.5");
		// Touching goalblu scores for red. Time drops to 0.1 with a 0.002 s physics step, and the
		// goal banner, red digit and Play Games reports follow.
		Assert.Equal("Game 1:0 x0.1", Session.Run("touch ball goalblu"));
		Assert.Equal(0.002f, Time.fixedDeltaTime, 5);
		Assert.True(Active("goal") && Play.Get<Animation>("goal").IsPlaying("Goal"));
		Assert.Equal("digit1", Play.Get<SpriteRenderer>("rednum").sprite.name);
		string said = Play.Out.ToString();
		Assert.Contains("IncrementAchievement YOUR_ACHIEVEMENT_ID_GOALS_A 1", said);
		Assert.Contains("ReportScore YOUR_LEADERBOARD_ID_GOALS 1", said);
		Assert.Contains("ReportProgress YOUR_ACHIEVEMENT_ID_DRUNK_MODE 100", said);
		Session.Run("wait 2");
		Assert.Equal("Game 1:0 x1", Session.Run("wait 0.1"));
		Assert.Equal("digit1", Play.Get<SpriteRenderer>("rednum").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Firstone"));
		Session.Run("wait 1");
		Assert.Equal("Game 1:1 x0.1", Session.Run("touch ball goalred"));
	}

	[Fact]
	public void FifthGoalWinsAndLeadsBackToTheMenu()
	{
		Play.Game("playblu", 1);
		Session.Run("wait 0.5");
		// Setting BluNum to 4 makes the next blue goal the fifth one, which shows bluwins instead
		// of the goal banner. The menu then loads with the scores cleared, still at 0.1 speed.
		PlayerPrefs.SetInt("BluNum", 4);
		Session.Run("touch ball goalred");
		Assert.True(Play.Get<SpriteRenderer>("bluwins").enabled && !Play.Get<SpriteRenderer>("goal").enabled);
		Session.Run("wait 3");
		Assert.Equal("Menu 0:0 x0.1", Session.Run("wait 0.1"));
	}

	[Fact]
	public void OutGivesNoPointAndReloads()
	{
		Play.Game("playred", 1);
		Session.Run("wait 0.5");
		// An out leaves the score unchanged and shows outbanner. The reload comes about 2.2 s
		// later, at full speed and with the banner gone.
		Assert.Equal("Game 0:0 x0.1", Session.Run("touch ball out"));
		Assert.True(Active("outbanner"));
		Assert.Contains("IncrementAchievement YOUR_ACHIEVEMENT_ID_OUT 1", Play.Out.ToString());
		Session.Run("wait 2.1");
		Assert.Equal("Game 0:0 x1", Session.Run("wait 0.1"));
		Assert.False(Active("outbanner"));
	}

	[Fact]
	public void RestartClearsTheScoreAndReloads()
	{
		Play.Game("playred", 1);
		Session.Run("wait 0.5");
		PlayerPrefs.SetInt("RedNum", 2);
		// Split gives one more piece than there are matches, so the difference of one shows
		// exactly one further Game load. The score reads 0:0 even though RedNum was set to 2.
		int loads = Play.Out.ToString().Split("Loaded scene Game").Length;
		Session.Run("tap buttonrestart");
		Assert.Equal("Game 0:0 x1", Session.Run("wait 0.1"));
		Assert.Equal(loads + 1, Play.Out.ToString().Split("Loaded scene Game").Length);
	}

	[Fact]
	public void MenuButtonClearsHidesZoomsAndLoadsTheMenu()
	{
		Play.Game("playred", 1);
		PlayerPrefs.SetInt("RedNum", 2);
		Session.Run("wait 0.1");
		float size = Play.Get<Camera>("maincamera").orthographicSize;
		int menus = Play.Out.ToString().Split("Loaded scene Menu").Length;
		Session.Run("tap buttonmenu");
		Assert.False(Active("panel") || Active("panel1"));
		// The menu button hides both panels and zooms in, shrinking the camera size by more than
		// 0.02, before the menu loads within 1 s.
		Assert.True(Play.Get<Camera>("maincamera").orthographicSize < size - 0.02f);
		Assert.Equal("Menu 0:0 x0.1", Session.Run("wait 1"));
		Assert.Equal(menus + 1, Play.Out.ToString().Split("Loaded scene Menu").Length);
	}

	[Fact]
	public void CameraFollowsTheBallAndCloserInSlowMotion()
	{
		Play.Game("playred", 1);
		Session.Run("wait 0.5");
		// With the ball at (0.9, 0.5), the camera settles at x 0.1 within 1 s. During the slowed
		// time after a goal it comes to about (0.45, 0.1).
		Obj("ball").transform.position = new Vector3(0.9f, 0.5f);
		Session.Run("wait 1");
		Assert.Equal(0.1f, Obj("maincamera").transform.position.x, 3);
		Session.Run("touch ball goalblu");
		Session.Run("wait 1.8");
		Vector3 at = Obj("maincamera").transform.position;
		Assert.True(System.Math.Abs(at.x - 0.45f) < 0.05f && System.Math.Abs(at.y - 0.1f) < 0.05f, at.ToString());
	}

	[Fact]
	public void ReleaseFiresAPaintballWhoseHitBurstsInItsColour()
	{
		// Seed 2 is paint mode, so a tap fires a moving bullet1 clone whose colour comes from its
		// own list. A hit bursts in that colour, and after it the shot is no longer the object
		// found under that name.
		Play.Game("playblu", 2);
		Session.Run("tap blu");
		GameObject shot = Obj("bullet1(Clone)");
		Color colour = shot.GetComponent<bullet>().currentcolor;
		Assert.Contains(colour, shot.GetComponent<bullet>().colors);
		Assert.True(shot.rigidbody.velocity.sqrMagnitude > 0);
		Session.Run("hit bullet1(Clone) ground");
		Assert.Equal(colour, Play.Get<ParticleSystem>("burst(Clone)").startColor);
		Assert.True(shot.GetComponent<bullet>().gameObject != Obj("bullet1(Clone)"));
	}

	[Fact]
	public void SoundPoolWhistlesAtKickoffAndSfxOffMutes()
	{
		Play.Game("playblu", 1);
		// The whistle on source 4 starts only when the ball appears. The woosh plays on source 2
		// at 0.3 to 0.4 volume, and with sfxOff set a tap's sound on source 0 stays silent.
		Assert.False(AudioManager.audioSources[4].isPlaying);
		Session.Run("wait 0.5");
		Assert.True(AudioManager.audioSources[4].isPlaying);
		AudioManager.PlayWooshSound();
		Assert.InRange(AudioManager.audioSources[2].volume, 0.3f, 0.4f);
		PlayerPrefs.SetInt("sfxOff", 1);
		AudioManager.audioSources[0].Stop();
		Session.Run("tap blu");
		Assert.False(AudioManager.audioSources[0].isPlaying);
	}

	[Fact]
	public void FaderMovesAlphaAtItsSpeedAndSendsTheMessageOnceAtTheEnd()
	{
		RGame g = Play.Game("playred", 1);
		// At speed 2, 0.25 s moves alpha by 2 × 0.25 = 0.5, checked to one decimal. The fade-in
		// then sends ToMenu to game between 0.4 and 0.9 s, and clearing ok afterwards proves it is
		// not sent again.
		EasyFader.instanceStartFadeOut(Color.red, 2);
		Session.Run("wait 0.25");
		Assert.Equal(0.5f, EasyFader.alpha, 1);
		EasyFader.FadeIn(Color.red, 1, "ToMenu", Obj("game"));
		Session.Run("wait 0.4");
		Assert.False(g.cameramain.ok);
		Session.Run("wait 0.5");
		Assert.True(g.cameramain.ok);
		g.cameramain.ok = false;
		Session.Run("wait 0.1");
		Assert.False(g.cameramain.ok);
	}
}
