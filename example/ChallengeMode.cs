// The host's part: the level scene ChallengeMode, shared by the five animals' levels and free mode
// (see Scenes.cs). The managers sit on Main Camera, disabled until Script_activeChecker enables the
// one for the chosen animal and mode. Goals stand apart (30 units or more), tagged as
// Collision_detection reads them, each with what the code looks up on it.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public const int HunterLayer = 8, CharacterLayer = 9;

	/// <summary>
	/// Goes through Object, so the group's world position is the origin even under a parent. A
	/// group built inactive hides every child under it until a script activates it.
	/// </summary>
	static GameObject Group (string name, Transform parent, bool active)
	{
		GameObject go = Object (name, Vector3.zero, parent);
		go.SetActive (active);
		return go;
	}

	/// <summary>A solid object the player can run into.</summary>
	static GameObject Solid (string name, string tag, Vector3 at, Transform parent, params Type[] components)
	{
		// The BoxCollider is added after the listed components. The tag is what the scripts use to
		// tell one solid from another.
		GameObject go = Object (name, at, parent, components);
		go.AddComponent<BoxCollider> ();
		go.tag = tag;
		return go;
	}

	/// <summary>A character or vehicle walking its path: a parent carrying hoMove, the tagged model under it.</summary>
	static GameObject Walker (string name, string tag, Vector3 at, Transform parent, bool walking, params Type[] components)
	{
		// The returned model is the tagged child, and hoMove sits on its parent, so a script that
		// needs the mover must go up one level. The waypoints have no parent, so moving the path
		// does not drag them along: it walks between at and at + (0, 0, 10) and back. At speed 2
		// each leg takes 5 seconds.
		hoMove mover = Object (name + " path", at, parent, typeof(hoMove)).GetComponent<hoMove> ();
		mover.waypoints = new[] { Object (name + " point 1", at, null).transform, Object (name + " point 2", at + new Vector3 (0, 0, 10), null).transform };
		mover.speed = 2f;
		// hoMove.Start calls StartMove only when onStart is true. Walkers built with walking false
		// stand still until a script starts them.
		mover.onStart = walking;
		GameObject model = Solid (name, tag, at, mover.transform, components);
		// The model gets its own Animation, whose playing clip Host.Show reports.
		model.AddComponent<Animation> ();
		return model;
	}

	static GameObject Hunter (string name, Vector3 at, Transform parent)
	{
		// The "hunter" tag and layer 8 are what let distance_checker's mask pick this object out.
		GameObject go = Solid (name, "hunter", at, parent, typeof(Hunter_Status), typeof(Animation));
		go.layer = HunterLayer;
		return go;
	}

	static Text Label (string name, GameObject panel)
	{
		// The Text is a child of its panel, so it is seen only while the panel is active.
		return Object (name, Vector3.zero, panel.transform, typeof(Text)).GetComponent<Text> ();
	}

	static GameObject Prefab (GameObject go)
	{
		// Returns the object it was given, so the call can sit inside an assignment.
		Engine.MakePrefab (go);
		return go;
	}

	static void ChallengeModeScene ()
	{
		Object ("Script_activeChecker", typeof(Script_activeChecker));
		GameObject camera = MainCamera (typeof(SmoothFollowOld), typeof(GameManager), typeof(horse_manager), typeof(Dino_Manager), typeof(Lion_Manager), typeof(dog_manager), typeof(FreeMode), typeof(CameraRotation));
		// SmoothFollowOld is not in this list, so the follow camera runs from the first frame
		// while every manager waits.
		foreach (Behaviour b in new Behaviour[] { camera.GetComponent<GameManager> (), camera.GetComponent<horse_manager> (), camera.GetComponent<Dino_Manager> (), camera.GetComponent<Lion_Manager> (), camera.GetComponent<dog_manager> (), camera.GetComponent<FreeMode> (), camera.GetComponent<CameraRotation> () })
			b.enabled = false;
		Object ("StartAppCaller", typeof(StartAppShowScript));
		GameManager game = camera.GetComponent<GameManager> ();
		horse_manager horse = camera.GetComponent<horse_manager> ();
		Dino_Manager dino = camera.GetComponent<Dino_Manager> ();
		Lion_Manager lion = camera.GetComponent<Lion_Manager> ();
		dog_manager dog = camera.GetComponent<dog_manager> ();
		Camera main = camera.GetComponent<Camera> ();
		// With the target unrotated and the defaults distance 10, height 5 and FirstHeightVal 0,
		// SmoothFollowOld puts the camera at (0,0,10) − (0,0,10) + (0,5,0) = (0,5,0), looking at
		// (0,0,10).
		camera.GetComponent<SmoothFollowOld> ().target = Object ("camera target", new Vector3 (0, 0, 10), null).transform;
		// One chained assignment, so all five fields hold the same Camera.
		horse.MainCamera = dino.MainCamera = lion.MainCamera = dog.MainCamera = camera.GetComponent<FreeMode> ().MainCamera = main;

		// Prefabs.
		GameObject blood = Prefab (Object ("bloodSplatters"));
		GameObject timer = Prefab (Object ("Timer", typeof(Timer)));
		// Built at the root and on layer 8 before it is made a prefab, so every hunter the
		// managers instantiate from it keeps the "hunter" tag and that layer.
		GameObject hunterPrefab = Hunter ("hunterToinstantiate", Vector3.zero, null);
		game.hunterToinstantiate = Prefab (hunterPrefab);

		// The five animals, hidden until chosen, with their follow targets.
		string[] names = { "Cheetah", "Horse", "Dinosaur", "Lion", "Dog" };
		// Both arrays follow the order of names: 0 cheetah, 1 horse, 2 dinosaur, 3 lion, 4 dog.
		game.Animals = new GameObject[5];
		game.targetPositions = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject animal = Object (names [i], typeof(CharacterController), typeof(CharacterMotor), typeof(Animation), typeof(Collision_detection), typeof(distance_checker));
			animal.tag = "Player";
			animal.GetComponent<CharacterController> ().size = new Vector3 (1, 2, 2);
			// All five carry the Player tag, but they start inactive, so none is in play until one
			// is activated.
			animal.SetActive (false);
			// Only the dinosaur (index 2) and the lion (index 3) get deerANDWolfDistance.
			if (i == 2 || i == 3)
				animal.AddComponent<deerANDWolfDistance> ();
			Collision_detection contacts = animal.GetComponent<Collision_detection> ();
			contacts.bloodSplatters = blood;
			contacts.m_SightLayers = 1 << CharacterLayer;
			distance_checker shots = animal.GetComponent<distance_checker> ();
			shots.prefab_timer = timer;
			shots.bloodSplatters = blood;
			shots.m_SightLayers = 1 << HunterLayer;
			game.Animals [i] = animal;
			// Object sets the world position after parenting. This lands one unit above the animal
			// only because each animal is still at the origin.
			game.targetPositions [i] = Object (names [i] + " target", new Vector3 (0, 1, 0), animal.transform);
		}
		// The dinosaur has no local of its own and is reached only as game.Animals[2].
		GameObject cheetah = game.Animals [0], horseAnimal = game.Animals [1], lionAnimal = game.Animals [3], dogAnimal = game.Animals [4];

		// UI: the clock, the health bar and the score texts inside the panels that show them.
		game.timeTxt = Object ("timeTxt", typeof(Text), typeof(canvashandler));
		game.timeTxt.SetActive (false);
		game.helth_bar = Group ("helth_bar", null, false);
		// Host.Show reports an Image's fill only while its object is active in the hierarchy, so
		// the health bar shows up there only once helth_bar is turned on.
		game.Healthbar = Object ("Healthbar", Vector3.zero, game.helth_bar.transform, typeof(Image)).GetComponent<Image> ();
		lion.hunterTxt = Group ("hunterTxt", null, false);
		// GameManager's HuntScore lives inside the panel that the lion manager holds, so it
		// appears only when lion.hunterTxt is shown.
		game.HuntScore = Label ("HuntScore", lion.hunterTxt);
		game.ScoreCounterText = Group ("ScoreCounterText", null, false);
		game.Score = Label ("Score", game.ScoreCounterText);
		lion.deerScoreTxtActive = Group ("deerScoreTxtActive", null, false);
		lion.Score = Label ("DeerScore", lion.deerScoreTxtActive);
		lion.WolfScoreTxtActive = Group ("WolfScoreTxtActive", null, false);
		lion.wolfScoretxt = Label ("WolfScore", lion.WolfScoreTxtActive);
		lion.PointsText = Group ("PointsText", null, false);
		lion.Points = Label ("Points", lion.PointsText);
		dog.ThiefTexture = Group ("ThiefTexture", null, false);
		dog.ScoreThief = Label ("ScoreThief", dog.ThiefTexture);
		game.PauseObj = Group ("PauseObj", null, false);
		// The pause menu and GameManager share one PauseObj.
		Object ("PauseMenu", typeof(PauseMenuButtons)).GetComponent<PauseMenuButtons> ().PauseObj = game.PauseObj;

		// The minimap camera in the top right corner, following the animal.
		GameObject miniMap = Object ("MiniMap", new Vector3 (0, 50, 0), null, typeof(Camera), typeof(CameraTarget), typeof(border));
		// Viewport rect x 0.75, y 0.75, 0.25 by 0.25: the top right quarter of the width and of
		// the height.
		miniMap.GetComponent<Camera> ().rect = new Rect (0.75f, 0.75f, 0.25f, 0.25f);
		// A pitch of 90 degrees looks straight down from height 50.
		miniMap.transform.localEulerAngles = new Vector3 (90, 0, 0);
		game.MiniMap = miniMap.GetComponent<Camera> ();

		// Spawn points for the hunters that the managers instantiate.
		game.Positions = new Transform[5];
		// The spawn points sit at x = 100, 130, 160, 190, 220, z = 100, 30 units apart.
		for (int i = 0; i < 5; i++)
			game.Positions [i] = Object ("Position " + (i + 1), new Vector3 (100 + 30 * i, 0, 100), null, typeof(Position_Status)).transform;

		// The level's characters: hunters (hidden in free mode), people, buses, cars and signals.
		game.All_characters = Group ("All_characters", null, false);
		// The group itself is active, but its parent All_characters starts hidden. FreeMode and
		// the five level fields below all receive this same object.
		GameObject hunters = Group ("Hunters", game.All_characters.transform, true);
		camera.GetComponent<FreeMode> ().hunterTohide = game.Level1HunterPrefab = lion.Level1HunterPrefab = dino.Level1Prefab = dog.level1hunter = horse.HunterLevel1 = hunters;
		game.hunter = Hunter ("hunter", new Vector3 (100, 0, 200), hunters.transform);
		for (int i = 2; i <= 5; i++)
			Hunter ("hunter " + i, new Vector3 (70 + 30 * i, 0, 200), hunters.transform);
		// Ten humans walk at x = 30..300, z = 300, each on layer 9.
		for (int i = 1; i <= 10; i++) {
			GameObject human = Walker ("humans " + i, "humans", new Vector3 (30 * i, 0, 300), game.All_characters.transform, true);
			human.layer = CharacterLayer;
			// Wide enough to be seen by the animal's sight sphere a little beyond its 11 units.
			human.GetComponent<BoxCollider> ().size = new Vector3 (3, 2, 3);
		}
		for (int i = 1; i <= 3; i++) {
			// A kinematic Rigidbody is not moved by gravity or collisions, so only hoMove moves
			// the bus.
			GameObject bus = Walker ("bus " + i, "bus", new Vector3 (30 * i, 0, 400), game.All_characters.transform, true, typeof(Rigidbody), typeof(IsAlreadyhitScript));
			bus.GetComponent<Rigidbody> ().isKinematic = true;
			// The wheel is a child of the bus model, one unit ahead of it in z, and moves with it.
			Object ("bus " + i + " wheel", new Vector3 (30 * i, 0, 401), bus.transform, typeof(WheelRotationScript));
		}
		for (int i = 1; i <= 4; i++)
			Walker ("car " + i, "car", new Vector3 (30 * i, 0, 500), game.All_characters.transform, true, typeof(Rigidbody), typeof(IsAlreadyhitScript)).GetComponent<Rigidbody> ().isKinematic = true;
		// Signals are built as plain Solids, not Walkers, so they never move.
		for (int i = 1; i <= 5; i++)
			Solid ("signals " + i, "signals", new Vector3 (30 * i, 0, 600), game.All_characters.transform, typeof(Rigidbody), typeof(IsAlreadyhitScript)).GetComponent<Rigidbody> ().isKinematic = true;

		// Trucks, each with its hunter aboard.
		game.truck = Group ("truck", null, false);
		for (int i = 1; i <= 4; i++) {
			GameObject truck = Walker ("Truck " + i, "Truck", new Vector3 (30 * i, 0, 700), game.truck.transform, true, typeof(Rigidbody), typeof(IsAlreadyhitScript));
			truck.GetComponent<Rigidbody> ().isKinematic = true;
			// Built with Object rather than Hunter, so this rider has no collider, no tag and no
			// layer of its own.
			Object ("hunterPrefab", new Vector3 (30 * i, 2, 700), truck.transform, typeof(Hunter_Status), typeof(Animation));
		}

		// A hurdle pipe, on every level.
		game.All_hurdles = Group ("All_hurdles", null, true);
		Rigidbody pipe = Solid ("hurdlePipe", "hurdlePipe", new Vector3 (0, 0, -200), game.All_hurdles.transform, typeof(Rigidbody), typeof(Animation)).GetComponent<Rigidbody> ();
		// The pipe's Rigidbody is not kinematic, so gravity is turned off to keep it from being
		// pulled down.
		pipe.useGravity = false;

		// Cheetah: the arrow to the level 1 hunter, the level 2 goal with its intro sphere, the level 5 cage.
		game.CheetaArrow = Object ("CheetaArrow", new Vector3 (0, 2, 0), cheetah.transform, typeof(CheetaLookAt));
		game.CheetaArrow.SetActive (false);
		game.CheetaArrow.GetComponent<CheetaLookAt> ().TargetObject = game.hunter;
		game.Cheetahlevel2 = Group ("Cheetahlevel2", null, false);
		Solid ("level2", "level2", new Vector3 (0, 0, 150), game.Cheetahlevel2.transform);
		// Both objects carry the level2 tag. The one 40 units along x is a trigger; the other is
		// solid.
		Solid ("level2 gate", "level2", new Vector3 (40, 0, 150), game.Cheetahlevel2.transform).GetComponent<BoxCollider> ().isTrigger = true;
		game.sphere = Object ("sphere", new Vector3 (0, 10, -30), null);
		game.targetSphere = Object ("targetSphere", new Vector3 (0, 10, 0), null);
		game.CageToShow = Group ("CageToShow", null, false);
		game.cage = Solid ("cage", "cage", new Vector3 (-100, 0, 150), game.CageToShow.transform);

		// Horse: the finish line, the pony's cage, the cart and the destination.
		horse.Level1 = Group ("Level1", null, false);
		Solid ("finish", "finish", new Vector3 (0, 0, 250), horse.Level1.transform);
		horse.sphere = Object ("horse sphere", new Vector3 (0, 10, -30), null);
		horse.targetSphere = Object ("horse targetSphere", new Vector3 (0, 10, 0), null);
		horse.level3 = Group ("level3", null, false);
		// The horse's level 3 hunters stand at x = -100, -130, -160, z = 100, on layer 8 through
		// Hunter.
		for (int i = 1; i <= 3; i++)
			Hunter ("horse hunter " + i, new Vector3 (-70 - 30 * i, 0, 100), horse.level3.transform);
		horse.PonyWithCage = Group ("PonyWithCage", null, false);
		horse.PonyHorse = Object ("PonyHorse", new Vector3 (-100, 0, -100), horse.PonyWithCage.transform);
		// The cage is a tagged Solid one unit behind the pony; the pony itself is an untagged
		// object with no collider.
		horse.POnyCage = Solid ("cagePony", "cagePony", new Vector3 (-100, 0, -101), horse.PonyWithCage.transform);
		horse.level4 = Group ("level4", null, false);
		horse.CartTarget = Solid ("capsule", "capsule", new Vector3 (-50, 0, 50), horse.level4.transform);
		// Both groups are children of the horse and sit at the origin, where the horse itself
		// stands, so they move with it once shown.
		horse.HorseWithCartShow = Group ("HorseWithCartShow", horseAnimal.transform, false);
		horse.horse_cart = Group ("horse_cart", horseAnimal.transform, false);
		Object ("cart wheel", new Vector3 (0, 0, -2), horse.horse_cart.transform, typeof(RotaeWheels));
		horse.level5 = Group ("level5", null, false);
		horse.levelFiveHorsedestnation = Solid ("Des", "Des", new Vector3 (-50, 0, -50), horse.level5.transform);
		horse.ArrowShow = Object ("ArrowShow", new Vector3 (0, 2, 0), horseAnimal.transform, typeof(lookAt));
		horse.ArrowShow.SetActive (false);

		// Lion: the deer and wolves of its levels, which the horse and the dinosaur hunt too.
		dog.LionsLevel = horse.LionsLevel = Group ("LionsLevel", null, true);
		lion.level1 = Group ("lion level1", dog.LionsLevel.transform, false);
		lion.level2 = Group ("lion level2", dog.LionsLevel.transform, false);
		lion.level5 = Group ("lion level5", dog.LionsLevel.transform, false);
		// The deer and the wolf are built with walking false, so they stand still until StartMove
		// is called on their parent's hoMove.
		lion.DeerTarget = Walker ("Deer", "Deer", new Vector3 (40, 0, -40), lion.level1.transform, false, typeof(DeerNdWolfDeadCheck));
		lion.wolfTarget = Walker ("Wolf", "Wolf", new Vector3 (-40, 0, -40), lion.level2.transform, false, typeof(DeerNdWolfDeadCheck));
		// Level 3's prey are Deer 2, Deer 3 and Wolf 2, at x = 40, 70, 100, z = -100.
		dino.TargetAnimalsLevel3 = new[] {
			Walker ("Deer 2", "Deer", new Vector3 (40, 0, -100), lion.level5.transform, false, typeof(DeerNdWolfDeadCheck)),
			Walker ("Deer 3", "Deer", new Vector3 (70, 0, -100), lion.level5.transform, false, typeof(DeerNdWolfDeadCheck)),
			Walker ("Wolf 2", "Wolf", new Vector3 (100, 0, -100), lion.level5.transform, false, typeof(DeerNdWolfDeadCheck))
		};
		// Holds the same objects as entries 0 and 2 of TargetAnimalsLevel3, not copies: Deer 2 and
		// Wolf 2.
		dino.TargetPositionsLevel3 = new[] { dino.TargetAnimalsLevel3 [0], dino.TargetAnimalsLevel3 [2] };
		// Layer 9 puts the prey in Collision_detection's sight mask.
		lion.DeerTarget.layer = lion.wolfTarget.layer = CharacterLayer;
		foreach (GameObject prey in dino.TargetAnimalsLevel3)
			prey.layer = CharacterLayer;
		GameObject lionArrow = Object ("LionArrow", new Vector3 (0, 2, 0), lionAnimal.transform, typeof(LionLookAtScript));
		// The lion's arrow lists its targets in order: the deer first, then the wolf.
		lionArrow.GetComponent<LionLookAtScript> ().TargetObject = new[] { lion.DeerTarget, lion.wolfTarget };

		// Dog: the thief, the bag and its place, the bomb, the man.
		dog.Level1 = Group ("dog Level1", null, false);
		dog.Thief = Walker ("Thief", "Thief", new Vector3 (60, 0, 60), dog.Level1.transform, false);
		dog.Level2 = Group ("dog Level2", null, false);
		dog.Bag = Solid ("bag", "bag", new Vector3 (60, 0, -60), dog.Level2.transform);
		dog.ParkingPlace = Group ("ParkingPlace", dog.Level2.transform, true);
		// BagDestination and Level2Destination are one object. Its group ParkingPlace is active,
		// but it still shows only while dog Level2 is.
		dog.BagDestination = dog.Level2Destination = Solid ("BagDes", "BagDes", new Vector3 (120, 0, -60), dog.ParkingPlace.transform);
		dog.BagPos = Object ("BagPos", new Vector3 (0, 1, 0), dogAnimal.transform);
		dog.Level3 = Group ("dog Level3", null, false);
		dog.Bomb = Solid ("bomb", "bomb", new Vector3 (-60, 0, 60), dog.Level3.transform);
		dog.Level4 = Group ("dog Level4", null, false);
		dog.menNDwomen = Walker ("Idiotmen", "Idiotmen", new Vector3 (-60, 0, -60), dog.Level4.transform, false);
		dog.DogArrow = Object ("DogArrow", new Vector3 (0, 2, 0), dogAnimal.transform, typeof(DogLookAtScript), typeof(lookAt));
		dog.DogLookAt = dog.DogArrow.GetComponent<DogLookAtScript> ();
		// The arrow's four targets follow the dog's level order: thief, bag, bomb, man.
		dog.DogLookAt.TargetObject = new[] { dog.Thief, dog.Bag, dog.Bomb, dog.menNDwomen };
		dog.DogSphere = Object ("DogSphere", Vector3.zero, dogAnimal.transform, typeof(ThiefDistance));
		dog.DogSphere.SetActive (false);
		// Given the thief's model, whose position follows the hoMove parent it walks with.
		dog.DogSphere.GetComponent<ThiefDistance> ().Thief = dog.Thief.transform;

		// Controls: the joysticks and the attack under buttons; jump and attack targets for a tap ray, in front of the camera.
		game.buttons = Group ("buttons", null, false);
		game.buttons.AddComponent<Attack> ();
		// The two knobs rest at viewport x 0.15 and 0.35, both at y 0.2.
		Joystick ("PlayerJoyStick", typeof(PlayerJoyStick), new Vector3 (0.15f, 0.2f, 0), game.buttons.transform, camera.transform);
		Joystick ("PlayerJoyStickMouse", typeof(PlayerJoyStickMouse), new Vector3 (0.35f, 0.2f, 0), game.buttons.transform, camera.transform);
		// Parented to the camera, so the button stays in front of it as it follows.
		game.JumpBtn = Solid ("JumpBtn", "JumpBtn", Vector3.zero, camera.transform, typeof(Jump));
		// 3 units ahead of the camera, 1.5 to the right and 0.8 below, where a tap ray from the
		// camera can hit its 0.5-unit box.
		game.JumpBtn.transform.localPosition = new Vector3 (1.5f, -0.8f, 3f);
		game.JumpBtn.GetComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 0.5f);
		game.JumpBtn.SetActive (false);
		GameObject attack = Solid ("AttackBtn", "AttackBtn", Vector3.zero, camera.transform);
		// The attack box sits level with the camera, 1.5 to the right. Unlike the jump button, it
		// starts active.
		attack.transform.localPosition = new Vector3 (1.5f, 0f, 3f);
		attack.GetComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 0.5f);
		// Runs only after every object exists, so it reaches all of them. It fills only the fields
		// that the wiring above left null.
		FillFields ();
	}

	/// <summary>A joystick knob resting at a viewport position, its texture 100 pixels square around it.</summary>
	static void Joystick (string name, Type script, Vector3 rest, Transform buttons, Transform camera)
	{
		GameObject stick = Object (name, rest, buttons, typeof(GUITexture), typeof(MultiresolutionObject), script);
		// An inset of (-50, -50, 100, 100) centres the 100-pixel square on the knob's position.
		stick.GetComponent<GUITexture> ().pixelInset = new Rect (-50, -50, 100, 100);
		// The script type picks which joystick's MainCamera field gets the camera's transform.
		if (script == typeof(PlayerJoyStick))
			stick.GetComponent<PlayerJoyStick> ().MainCamera = camera;
		else
			stick.GetComponent<PlayerJoyStickMouse> ().MainCamera = camera;
	}
}
