// The example host's scenes, Unity's part: what the editor's scene and prefab files would hold. They are not
// written as files; the objects that the scripts use are built here, with blank placeholders for art and sound.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Names of the children, each with a Collider and OnTriggerAnim, that Level makes under the
	/// man of every level.
	/// </summary>
	public static readonly string[] Joints = {
		"apple_shooter_4:joint2", "apple_shooter_4:joint3", "apple_shooter_4:joint4", "apple_shooter_4:joint7 1",
		"apple_shooter_4:joint8 1", "apple_shooter_4:joint9 1", "apple_shooter_4:joint7", "apple_shooter_4:joint8",
		"apple_shooter_4:joint9", "apple_shooter_4:joint47", "apple_shooter_4:joint48", "apple_shooter_4:joint49",
		"apple_shooter_4:joint57", "apple_shooter_4:joint48 1", "apple_shooter_4:joint49 1"
	};
	/// <summary>
	/// Children of the TCharRag prefab; BuildPrefabs gives each a Rigidbody and a tag equal to its
	/// own name.
	/// </summary>
	public static readonly string[] RagParts = {
		"ragMiddle", "ragHead", "ragLHand", "ragLElbow", "ragRHand", "ragRElbow", "ragLHip", "ragLKnee", "ragLFoot", "ragRHip", "ragRKnee", "ragRFoot"
	};
	// Apples of each level (as many as GameManager wants shot), the man's pose, and the prop that stands in it.
	static readonly int[] Apples = { 1, 2, 3, 2, 1, 3, 5, 5, 5, 10 };
	static readonly string[] Poses = { "Idle", "Pos2", "Pos1", "Pos3", "Tpose", "Pos2", "Pos1", "Pos3", "Pos2", "Idle" };
	/// <summary>
	/// Only six entries, so levels 7 to 10 get no prop and level 1's null gives none either; level
	/// 2 gets a Collider object named fanRotatScript carrying that script.
	/// </summary>
	static readonly Type[] Props = { null, typeof(fanRotatScript), typeof(generateCanonScript), typeof(RopeJarAnimScript), typeof(GarbageCollision), typeof(DestroyMe) };

	/// <summary>
	/// Registration order sets the scene indices, Loading 0, Menu 1, InGame 2, LevelComplete 3;
	/// Engine.Reset clears the list, so this runs once after each reset.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Loading", BuildLoading);
		Engine.RegisterScene("Menu", BuildMenu);
		Engine.RegisterScene("InGame", BuildInGame);
		Engine.RegisterScene("LevelComplete", BuildLevelComplete);
		Engine.Build(BuildPrefabs);
	}

	/// <summary>
	/// Components are added in the order given; every caller here runs within Engine.Build, which
	/// holds RunAwakes back until the build ends, so fields set after Make are in place when
	/// scripts wake.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, params Type[] components)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		foreach (Type t in components)
			o.AddComponent(t);
		return o;
	}

	static T Script<T>(string name) where T : MonoBehaviour { return Make(name, null, typeof(T)).GetComponent<T>(); }

	static GUITexture Gui(string name, Transform parent = null)
	{
		GUITexture gui = Make(name, parent, typeof(GUITexture)).GetComponent<GUITexture>();
		// With a zero scale, GetScreenRect takes its size from pixelInset alone, offset by the
		// position as a share of the screen.
		gui.transform.localScale = Vector3.zero;
		gui.texture = new Texture2D { name = name };
		return gui;
	}

	// Gives the script's empty public fields blank placeholders named after the field.
	static T Fill<T>(T script) where T : MonoBehaviour
	{
		// Covers the public instance fields of T and its bases; fields already set keep their
		// values, value-type fields box to non-null and are never touched, and fields of any other
		// type stay null.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) != null)
				continue;
			Type t = f.FieldType;
			// Objects are made as children of the script's object; for example
			// soundcontrollerBG.bgsound, an AudioClip, gets an AudioClip named bgsound.
			object blank = t == typeof(GUITexture) ? Gui(f.Name, script.transform)
				: t == typeof(GameObject) ? Make(f.Name, script.transform)
				: t == typeof(Transform) ? (object)Make(f.Name, script.transform).transform
				: t == typeof(Texture) ? new Texture2D { name = f.Name }
				: t == typeof(AudioClip) ? new AudioClip { name = f.Name }
				: t == typeof(GUISkin) ? (object)new GUISkin { name = f.Name } : null;
			if (blank != null)
				f.SetValue(script, blank);
		}
		return script;
	}

	static void MainCamera()
	{
		GameObject camera = Make("Main Camera", null, typeof(Camera));
		// Camera.main looks for this tag on an active object with a Camera.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2, -10);
	}

	static void BuildLoading()
	{
		MainCamera();
		Script<gameConfigs>("gameConfigs");
		Script<LoadXML>("LoadXML");
		Script<WebViewTest>("WebViewTest");
		Script<Facebook_Temp>("Facebook_Temp");
		Script<Analytics>("Analytics");
	}

	static void BuildMenu()
	{
		MainCamera();
		Fill(Script<MenuManager>("MenuManager"));
	}

	static void BuildLevelComplete()
	{
		MainCamera();
		Fill(Script<LevelComplete>("LevelComplete"));
	}

	static void BuildInGame()
	{
		MainCamera();
		GameManager manager = Script<GameManager>("GameManager");
		// AppleCollision finds the manager by this tag to send it CheckLevelComplete.
		manager.gameObject.tag = "GameManager";
		for (int n = 1; n <= 10; n++)
			typeof(GameManager).GetField("l" + n).SetValue(manager, Level(n));
		manager.levelFail = Make("levelFail", null, typeof(LevelFailed));
		// Deactivated before the build ends, so its LevelFailed is left out of this build's
		// wake-up while hidden.
		manager.levelFail.SetActive(false);
		Fill(manager.levelFail.GetComponent<LevelFailed>());
		manager.pauseObj = Make("pausePopup");
		manager.pauseObj.SetActive(false);
		manager.pauseGui = Gui("PauseButton");
		Fill(manager);

		GameController controller = Script<GameController>("GameController");
		controller.LookAts = Make("LookAts").transform;
		controller.LookAts.position = new Vector3(0, 2, 10);
		controller.mAxval = new Vector3(0, 0, 30);
		controller.valSign = 1;
		Fill(controller);
		foreach (string name in new[] { "PauseBg", "closebtn", "homebtn", "resetbtn", "moregamesbtn", "timebg", "blackbg", "arrowcountimg", "helppopup" })
			Gui(name);
		Make("TimerText", null, typeof(GUIText));
		Make("arrowcount", null, typeof(GUIText));
		Make("arr");
		Make("targetPoint").transform.position = new Vector3(0, 2, 50);
		// BowController is the state machine: Animator.Update asks it each frame for the next
		// state.
		Make("bowarrow1", null, typeof(Animator)).GetComponent<Animator>().controller = BowController;
		GameObject bow = Make("Bow", null, typeof(BowSwitcher));
		for (int i = 1; i <= 6; i++)
			Make("bow" + i, bow.transform, typeof(Renderer));
		Make("StatusCheck", null, typeof(StatusCheck));
		Fill(Make("beepcontrol", null, typeof(AudioSource), typeof(beepcontrol)).GetComponent<beepcontrol>());
		Fill(Make("soundclipps", null, typeof(AudioSource), typeof(soundcontroller)).GetComponent<soundcontroller>());
		Fill(Make("soundbg", null, typeof(AudioSource), typeof(soundcontrollerBG)).GetComponent<soundcontrollerBG>());
		Make("appleHold");
	}

	// The bow's animator controller: pulled while handUp is set, ready to shoot (bowShaking) after half a second.
	static string BowController(Animator a)
	{
		// Dropping handUp sends the bow back to Idle from any state.
		if (!a.GetBool("handUp"))
			return "Base Layer.Idle";
		// With handUp set, Idle goes to Pull, which resets stateTime; Pull goes to bowShaking once
		// stateTime reaches 0.5, about 30 frames of 1/60 s; any other case gives null and keeps
		// the state.
		return a.state == "Base Layer.Idle" ? "Base Layer.Pull" : a.state == "Base Layer.Pull" && a.stateTime >= 0.5f ? "Base Layer.bowShaking" : null;
	}

	static GameObject Level(int n)
	{
		GameObject level = Make("Level" + n, null, typeof(AppleManager));
		// The level starts inactive, so none of its scripts wake at the end of this build.
		level.SetActive(false);
		AppleManager apples = level.GetComponent<AppleManager>();
		// Level 10, for example, gets 10 apples, apple1 to apple10, as children of Level10.
		apples.legthI = Apples[n - 1];
		apples.apple = new GameObject[apples.legthI];
		for (int i = 0; i < apples.legthI; i++)
		{
			apples.apple[i] = Make("apple" + (i + 1), level.transform, typeof(Rigidbody), typeof(Collider), typeof(AppleCollision));
			apples.apple[i].rigidbody.isKinematic = true;
		}
		CharacterCont man = Fill(Make("TChar", level.transform, typeof(Animation), typeof(CharacterCont)).GetComponent<CharacterCont>());
		man.posName = Poses[n - 1];
		foreach (string joint in Joints)
			Make(joint, man.transform, typeof(Collider), typeof(OnTriggerAnim));
		if (n <= Props.Length && Props[n - 1] != null)
			Make(Props[n - 1].Name, level.transform, typeof(Collider), Props[n - 1]);
		return level;
	}

	static void BuildPrefabs()
	{
		// Resources.Register marks each prefab and its children as assets and takes them out of
		// Engine's objects, so RunAwakes at the end of the build drops their scripts: prefabs
		// never wake, only their clones do.
		foreach (string name in new[] { "arr", "arrMe" })
			Resources.Register(name, Make(name, null, typeof(Rigidbody), typeof(Collider)));
		foreach (string name in new[] { "BloodEffect", "BloodFlood" })
			Resources.Register(name, Make(name, null, typeof(NcParticleSystem), typeof(HandleEffect)));
		GameObject rag = Make("TCharRag");
		Make("Camera1", rag.transform);
		foreach (string part in RagParts)
			Make(part, rag.transform, typeof(Rigidbody)).tag = part;
		Resources.Register("TCharRag", rag);
		foreach (string name in new[] { "headAppleD", "targetarrow", "PromoSet" })
			Resources.Register(name, Make(name));
		foreach (string name in new[] { "Click", "LEVELCOMPLETE", "LEVELFAIL" })
			Resources.Register(name, new AudioClip { name = name });
	}
}
