// The console host: it does the engine's part in the Unity player's place. It builds the objects that the
// game's scenes hold, runs frames, hands on typed input and prints what the UnityEngine stand-in recorded.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static readonly string[] soundsFX = {
		"GUI_Click01_snd", "GUI_Click02_snd", "GUI_Click03_snd", "GUI_HealthAlarm_snd", "Kick_Nucleo01_snd", "Kick_Nucleo02_snd",
		"Kick_Nucleo03_snd", "NB_Move01_snd", "NB_Move02_snd", "NB_Recycle_snd", "NB_Selected1_snd", "NB_Selected2_snd",
		"NB_Selected3_snd", "CC_Selected_snd", "Bac_Selected_snd", "Vir_Selected_snd", "Mol_Selected_snd", "GUI_VirusAlarm_snd",
		"GUI_ShowInfo_snd", "GUI_ShowInfoTuto_snd", "Error_Skill_snd", "GUI_ActiveVisor_snd", "KK_Win_snd", "KK_Loose_snd" };

	public static void Main()
	{
		Build();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("cannot read '" + line + "': " + e.GetBaseException().Message); }
			foreach (string e in Player.events) Console.WriteLine("event: " + e);
			Player.events.Clear();
			foreach (string s in Player.shown) Console.WriteLine("  " + s);
		}
	}

	public static void Build()
	{
		Player.Reset();
		new GameObject("Main Camera").AddComponent<Camera>();
		Sound("SSLevel_01_Btn", 0.2f).AddComponent<SSLevel_01_Btn>();
		Sound("SSLevel_02_Btn", 0.2f).AddComponent<SSLevel_02_Btn>();
		Sound("SSLevel_03_Btn", 0.2f).AddComponent<SSLevel_03_Btn>();
		Sound("SSCinematicFinal_Btn", 0.2f).AddComponent<SSCinematicFinal_Btn>();
		new GameObject("StatsFPS").AddComponent<StatsFPS>();
		new GameObject("ShowVersion").AddComponent<ShowVersion>();
		GameObject popUp = new GameObject("ScorePopUp");
		popUp.AddComponent<Score_GUILabels>();
		popUp.AddComponent<SubmitScore_PopUp>();
		popUp.AddComponent<SubmitScoreBtn_Facebook>().facebookLogo = new Texture2D { name = "facebookLogo" };
		GameObject sounds = new GameObject("SoundsFX");
		sounds.AddComponent<SoundsFXUtil>();
		foreach (string name in soundsFX)
			Sound(name, 1).transform.parent = sounds.transform;
		new GameObject("VisorControlGO").AddComponent<VisorControl>().visorNormalActive = true;
		SkyBoxSetting sky = new GameObject("SkyBox").AddComponent<SkyBoxSetting>();
		sky.normalSkyBoxMat = new Material("normal");
		sky.normalTint = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		sky.microscopicSkyBoxMat = new Material("microscopic");
		sky.microscopicTint = new Color(0.3f, 0.3f, 0.3f, 0.5f);
		sky.energySkyBoxMat = new Material("energy");
		sky.energyTint = new Color(0.8f, 0.6f, 0.1f, 0.5f);
		sky.moleculesSkyBoxMat = new Material("molecules");
		sky.moleculesTint = new Color(0.2f, 0.4f, 0.9f, 0.5f);
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0, 0, 10);
		TargetSpriteNanobots marker = target.AddComponent<TargetSpriteNanobots>();
		marker.onScreen = true;
		marker.gizmoSelect = new Texture2D { name = "gizmoSelect" };
		GameObject loop = Sound("LoopingSound", 3);
		loop.transform.position = new Vector3(0, 0, 5);
		loop.audio.loop = true;
		loop.audio.Play();
		loop.AddComponent<DistanceVolume>().StartCoroutine(DebugUtils.DinamicDebugLineDraw(GameObject.Find("Main Camera"), loop, Color.green));
		GameObject oneShot = Sound("OneShotSound", 0.5f);
		oneShot.audio.Play();
		oneShot.AddComponent<AutoDestructSoundGO>();
	}

	static GameObject Sound(string name, float length)
	{
		GameObject o = new GameObject(name);
		o.AddComponent<AudioSource>().clip = new AudioClip(name, length);
		return o;
	}

	// wait SECONDS | key KEYCODE | click X Y | set NAME MEMBER VALUE...
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait":
				for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--) Player.Frame(1 / 60f);
				break;
			case "key":
				Player.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Player.Frame(1 / 60f);
				break;
			case "click":
				Player.Click(Number(w[1]), Number(w[2]));
				Player.Frame(1 / 60f);
				break;
			case "set":
				int n = Enumerable.Range(1, w.Length - 3).FirstOrDefault(k => GameObject.Find(string.Join(" ", w, 1, k)) != null, 1);
				Set(string.Join(" ", w, 1, n), w[n + 1], w.Skip(n + 2).ToArray());
				break;
			default:
				throw new ArgumentException("unknown command");
		}
	}

	// What Unity's inspector does: a member of a scene object (its GameObject or a component) or a static of a script class.
	static void Set(string name, string member, string[] values)
	{
		GameObject o = GameObject.Find(name);
		object owner = null;
		MemberInfo m = null;
		if (o != null)
			owner = new object[] { o }.Concat(o.GetComponents(typeof(Component))).FirstOrDefault(c => (m = c.GetType().GetMember(member).FirstOrDefault()) != null);
		else
			m = (typeof(StatsFPS).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)).GetMember(member).First();
		if (m is FieldInfo f) f.SetValue(owner, Read(f.FieldType, values));
		else ((PropertyInfo)m).SetValue(owner, Read(((PropertyInfo)m).PropertyType, values));
	}

	static object Read(Type type, string[] values)
	{
		if (type == typeof(Vector3)) return new Vector3(Number(values[0]), Number(values[1]), Number(values[2]));
		if (type == typeof(string)) return string.Join(" ", values);
		if (type.IsEnum) return Enum.Parse(type, values[0]);
		if (!type.IsArray) return Convert.ChangeType(values[0], type, CultureInfo.InvariantCulture);
		Array array = Array.CreateInstance(type.GetElementType(), values.Length);
		for (int i = 0; i < values.Length; i++) array.SetValue(Read(type.GetElementType(), new[] { values[i] }), i);
		return array;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
