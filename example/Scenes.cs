// The host's part: the three scenes, built from the project's components with their fields wired as the
// Inspector would. Art is a blank placeholder.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.Register("Splash", Splash);
		Host.Register("Menu", Menu);
		Host.Register("Game", Game);
	}

	static GameObject Obj(string name, bool active = true, string tag = "Untagged", float x = 0, float y = 0)
	{
		GameObject o = new GameObject(name) { activeSelf = active, tag = tag };
		o.transform.position = new Vector3(x, y);
		return o;
	}

	static T Add<T>(string name, bool active = true, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, active, tag).AddComponent<T>();
	}

	static Sprite[] Sprites(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	static Color[] Colors(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Color(i / 10f, 0.5f, 1 - i / 10f)).ToArray();
	}

	static GameObject Button(string key, bool active = true)
	{
		GameObject button = Obj(key, active);
		button.AddComponent<UISprite>();
		bTouchButtonNGUI b = button.AddComponent<bTouchButtonNGUI>();
		b.Key = key;
		b.ButtonColor = true;
		return button;
	}

	static void Splash()
	{
		poweredby p = Add<poweredby>("poweredby");
		p.gameObject.AddComponent<Animation>();
		p.plane1 = Add<Animation>("plane1").gameObject;
		Add<AudioManager>("AudioManager").clips = Enumerable.Range(0, 5).Select(i => new AudioClip { name = "clip" + i, length = 1 }).ToArray();
	}

	static void Menu()
	{
		RPlay r = Add<RPlay>("menu");
		r.GameTitle = Add<Animation>("title").gameObject;
		r.cameran = Add<Camera>("camera");
		r.RedOrBlu = Add<SpriteRenderer>("side");
		r.RedOrBluSprites = new[] { new Sprite { name = "red" }, new Sprite { name = "blu" } };
		r.sprites = new[] { new Sprite { name = "musicon" }, new Sprite { name = "musicoff" } };
		r.backBut = new Sprite { name = "back" };
		r.infoBut = new Sprite { name = "info" };
		r.panelInfo = Obj("infopanel", false);
		r.playbut = Button("play");
		r.twoplaybut = Button("playfortwo");
		r.multiplayeroj = Button("onscreen", false);
		r.buttonMusic = Button("musico").AddComponent<SpriteRenderer>();
		r.buttonInfo = Button("info").AddComponent<SpriteRenderer>();
		foreach (string key in new[] { "playred", "playblu", "leaders", "achievement", "exit", "button1" }) Button(key);
		RLocalization l = Add<RLocalization>("label");
		l.spriteLocalization = l.gameObject.AddComponent<SpriteRenderer>();
		l.englishLanguage = new Sprite { name = "english" };
		l.russianLanguage = new Sprite { name = "russian" };
		l.spanishLanguage = new Sprite { name = "spanish" };
		Add<teste>("teste");
	}

	static void Game()
	{
		RGame g = Add<RGame>("game");
		g.startTime = 0.5f;
		g.colorsGround = Colors(4);
		g.skycolors = Colors(3);
		g.ushanka = new Material { name = "ushanka" };
		g.groundMat = new Material { name = "ground" };
		g.sky = new Material { name = "sky" };
		g.backpack = new Material { name = "backpack" };
		g.pivo = new Material { name = "pivo" };
		g.mat = new PhysicMaterial();
		g.snow = Obj("snow", false);
		g.spacevorota = Obj("spacevorota", false);
		g.aqua = Obj("aqua", false);
		g.ballons = Enumerable.Range(0, 4).Select(i => Obj("ballon" + i, false)).ToArray();
		g.cosmoCloths = Sprites("cosmo", 6);
		g.aquaCloths = Sprites("aqua", 7);
		g.halfLifeCloths = Sprites("halflife", 4);
		g.Panel = Obj("panel");
		g.Panel1 = Obj("panel1");
		g.regions = Obj("regions");
		g.redRegion = Obj("redregion");
		g.bluRegion = Obj("bluregion");
		g.redb = Button("red").GetComponent<bTouchButtonNGUI>();
		g.blub = Button("blu").GetComponent<bTouchButtonNGUI>();
		Button("buttonrestart");
		Button("buttonmenu");

		GameObject ground = Obj("ground", true, "Ground", 0, -0.5f);
		ground.AddComponent<BoxCollider>();
		BoxCollider goalblu = Add<BoxCollider>("goalblu", true, "VorotaBLU");
		BoxCollider goalred = Add<BoxCollider>("goalred", true, "VorotaRED");
		Add<BoxCollider>("out", true, "Out");
		RTriggerAI zone = Add<RTriggerAI>("aizone");
		zone.gameObject.AddComponent<BoxCollider>();
		zone.gameController = g;

		// The ball holds a box trigger; its child ballcol holds the round colliders that rays meet.
		GameObject ball = Obj("ball", false, "Ball");
		ball.AddComponent<BoxCollider>();
		RBall rb = ball.AddComponent<RBall>();
		rb.r = ball.AddComponent<Rigidbody>();
		RBallCol bc = Add<RBallCol>("ballcol", true, "ballcol");
		bc.transform.parent = ball.transform;
		bc.gameObject.AddComponent<Rigidbody>();
		bc.capsule = bc.gameObject.AddComponent<CapsuleCollider>();
		bc.capsule.radius = 0.08f;
		bc.sphere = bc.gameObject.AddComponent<SphereCollider>();
		bc.balls = Sprites("ball", 5);
		bc.ball = Add<SpriteRenderer>("ballsprite");
		bc.game = g;
		rb.ballcol = bc;
		rb.goal = Add<Animation>("goal", false).gameObject;
		rb.goall = rb.goal.AddComponent<SpriteRenderer>();
		rb.redwins = Add<SpriteRenderer>("redwins");
		rb.bluwins = Add<SpriteRenderer>("bluwins");
		rb.redwins.enabled = rb.bluwins.enabled = false;
		rb.outt = Add<Animation>("outbanner", false).gameObject;
		rb.numbers = Sprites("digit", 6);
		rb.redNum = Add<SpriteRenderer>("rednum");
		rb.bluNum = Add<SpriteRenderer>("blunum");
		rb.RedVorota = goalred;
		rb.BluVorota = goalblu;
		rb.lol = g;
		g.ball = ball;
		g.ballr = rb;

		ParticleSystem burst = Add<ParticleSystem>("burst");
		GameObject shot = Obj("bullet1", true, "Untagged", 0, 100);
		shot.AddComponent<SpriteRenderer>();
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<SphereCollider>().radius = 0.02f;
		bullet bt = shot.AddComponent<bullet>();
		bt.colors = new[] { Color.red, new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
		bt.currentcolor = bt.colors[0];
		bt.bulletchasti = burst.gameObject;

		g.player = Player(g, "red1", "red", -1f, shot);
		g.player1 = Player(g, "red2", "red", -0.2f, shot);
		g.player2 = Player(g, "blu1", "blu", 0.2f, shot);
		g.player3 = Player(g, "blu2", "blu", 1f, shot);
		g.clothsRED = new[] { Kit("red1"), Kit("red2") };
		g.clothsBLU = new[] { Kit("blu1"), Kit("blu2") };
		foreach (RPlayer p in new[] { g.player, g.player1, g.player2, g.player3 }) Host.Touch(p.gameObject, ground);

		CameraFollow cf = Add<CameraFollow>("maincamera");
		cf.transform.position = new Vector3(0, 0.5f, -10);
		cf.rCamera = cf.gameObject.AddComponent<Camera>();
		cf.rCamera.orthographicSize = 1.5f;
		cf.ball = ball;
		cf.ballScript = rb;
		g.cameramain = cf;
		g.camera = cf.gameObject;
		Add<DisableIfLowend>("lowend");
	}

	/// <summary>
	/// A player standing at x, facing the other side, with its front and back points 0.1 away.
	/// </summary>
	static RPlayer Player(RGame g, string name, string key, float x, GameObject shot)
	{
		Quaternion facing = Quaternion.identity;
		float ahead = key == "red" ? 0.1f : -0.1f;
		if (key == "blu") facing.eulerAngles = new Vector3(0, 180, 0);
		RPlayer p = Obj(name, true, "Untagged", x).AddComponent<RPlayer>();
		p.transform.rotation = facing;
		p.gameObject.AddComponent<Rigidbody>();
		p.coll = p.gameObject.AddComponent<CapsuleCollider>();
		p.coll.radius = 0.08f;
		p.game = g;
		p.key = key;
		p.visota = 30;
		p.maxLimit = 60;
		p.footUp = -500;
		p.footDown = 500;
		p.com = Obj(name + "com");
		p.com.transform.localPosition = new Vector3(0, -0.1f, 0);
		p.com1 = Obj(name + "back", true, "Untagged", x - ahead);
		p.com2 = Obj(name + "front", true, "Untagged", x + ahead);
		p.com1.transform.rotation = p.com2.transform.rotation = facing;
		p.leg = Obj(name + "leg");
		p.jointe = p.leg.AddComponent<HingeJoint>();
		p.Skin = new Material { name = name + "skin" };
		p.audioJump = p.gameObject.AddComponent<AudioSource>();
		p.bullet1 = shot;
		p.paintweapon = Obj(name + "paint", true, "Untagged", x);
		paintball gun = p.paintweapon.AddComponent<paintball>();
		gun.bullet1 = shot;
		gun.transfor = new Vector3(100, 20, 0);
		p.fomkaweapon = Obj(name + "fomka");
		RHead head = Add<RHead>(name + "head");
		head.transform.position = new Vector3(x, 0.3f);
		head.gameObject.AddComponent<SphereCollider>().radius = 0.05f;
		head.player = p;
		head.game = g;
		return p;
	}

	static Cloth Kit(string name)
	{
		Cloth c = Add<Cloth>(name + "kit");
		c.spriteRendener = Add<SpriteRenderer>(name + "body");
		c.spriteRendenerLeg = Add<SpriteRenderer>(name + "legsprite");
		c.spriteRendenerArm = Add<SpriteRenderer>(name + "arm");
		c.backpack = Add<SpriteRenderer>(name + "backpack");
		c.body = new Sprite { name = "body" };
		c.leg = new Sprite { name = "leg" };
		c.arm = new Sprite { name = "arm" };
		return c;
	}
}
