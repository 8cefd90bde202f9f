// Stand-in for the Unity engine: the player's own part, which runs the scripts. It builds the registered
// scenes, runs frames of 1/30 s (Start, contacts, Update, coroutines, OnGUI, then destroys and scene loads)
// and reads commands from standard input in place of a screen, a keyboard, a finger and a device's tilt.
// No rendering, no rigid-body simulation, no gravity: a contact is given by the user.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame advances a fixed 1/30 s scaled by timeScale, unlike Unity, where frame time
		/// follows the real clock; "wait 1" runs Math.Round(1 / (1/30)) = 30 frames.
		/// </summary>
		const float frameTime = 1f / 30;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static IDictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string sceneToLoad;
		internal static bool quitting, building;

		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Contact> contacts = new List<Contact>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static int frame;

		class Contact
		{
			public GameObject a, b;
			public string message = "OnCollisionEnter";
		}

		// Runs the game from the first scene, one command a line, until the input ends or the game quits.
		public static void Run(IDictionary<string, Action> sceneList, string firstScene, TextReader input)
		{
			Begin(sceneList, firstScene);
			string line;
			while (!quitting && (line = input.ReadLine()) != null) Execute(line);
		}

		// Starts afresh: registers the scenes and builds the first one.
		public static void Begin(IDictionary<string, Action> sceneList, string firstScene)
		{
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			contacts.Clear();
			Input.held.Clear();
			Input.wentDown.Clear();
			Input.wentUp.Clear();
			Input.acceleration = Vector3.zero;
			Input.mousePosition = Vector3.zero;
			GUI.drawn.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Screen.orientation = ScreenOrientation.Portrait;
			frame = 0;
			quitting = false;
			sceneToLoad = null;
			scenes = sceneList;
			if (scenes.ContainsKey(firstScene)) Load(firstScene);
			else Console.WriteLine("unknown scene: " + firstScene);
		}

		// Marks an object a scene makes only to be copied: it gets no messages and is not found.
		public static void Prefab(GameObject prefab)
		{
			prefab.prefab = true;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform) Prefab(child.gameObject);
		}

		public static bool Execute(string line)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return !quitting;
			try
			{
				Command(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
			return !quitting;
		}

		static void Command(string[] words)
		{
			switch (words[0])
			{
				case "wait":
					int frames = (int)Math.Round(Parse(words[1]) / frameTime);
					for (int i = 0; i < frames && !quitting; i++) Frame();
					break;
				case "tilt":
					Input.acceleration = new Vector3(Parse(words[1]), Parse(words[2]), 0);
					break;
				case "down":
					Input.held.Add(words[1]);
					Input.wentDown.Add(words[1]);
					break;
				case "up":
					Input.held.Remove(words[1]);
					Input.wentUp.Add(words[1]);
					break;
				case "press":
					Input.mousePosition = new Vector3(Parse(words[1]), Screen.height - Parse(words[2]), 0);
					Input.held.Add("mouse0");
					Input.wentDown.Add("mouse0");
					break;
				case "release":
					Input.held.Remove("mouse0");
					Input.wentUp.Add("mouse0");
					break;
				case "hit":
				case "apart":
					GameObject a = Find(words[1]), b = Find(words[2]);
					if (a == null || b == null) break;
					Contact contact = contacts.Find(c => (c.a == a && c.b == b) || (c.a == b && c.b == a));
					if (words[0] == "apart") { if (contact != null) contact.message = "OnCollisionExit"; }
					else if (contact != null) contact.message = "OnCollisionEnter";
					else contacts.Add(new Contact { a = a, b = b });
					break;
				case "send":
					SendCommand(words);
					break;
				case "screen":
					PrintScreen();
					break;
				case "show":
					Show(words[1]);
					break;
				case "load":
					Application.LoadLevel(words[1]);
					EndOfFrame();
					break;
				case "quit":
					quitting = true;
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}

		static GameObject Find(string name)
		{
			GameObject found = objects.Find(o => o.name == name);
			if (found == null) Console.WriteLine("no object named " + name);
			return found;
		}

		static float Parse(string number) { return float.Parse(number, CultureInfo.InvariantCulture); }

		static object Convert(string value, Type type)
		{
			if (type == typeof(bool)) return bool.Parse(value);
			if (type == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(float)) return Parse(value);
			if (type == typeof(string)) return value;
			bool flag;
			int whole;
			float number;
			if (bool.TryParse(value, out flag)) return flag;
			if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)) return whole;
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
			return value;
		}

		// What a scene's UI button event does: calls a component's method, or sets its field or property.
		static void SendCommand(string[] words)
		{
			GameObject target = Find(words[1]);
			if (target == null) return;
			string[] member = words[2].Split('.');
			Component component = target.GetComponent(member[0]);
			if (component == null || member.Length != 2)
			{
				Console.WriteLine("no component " + words[2] + " on " + words[1]);
				return;
			}
			string value = words.Length > 3 ? words[3] : null;
			Type type = component.GetType();
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			MethodInfo method = Array.Find(type.GetMethods(all), m => m.Name == member[1] && m.GetParameters().Length == (value == null ? 0 : 1));
			FieldInfo field = type.GetField(member[1], all);
			PropertyInfo property = type.GetProperty(member[1], all);
			try
			{
				if (method != null)
				{
					object result = method.Invoke(component, value == null ? null : new[] { Convert(value, method.GetParameters()[0].ParameterType) });
					if (result is IEnumerator) StartCoroutine((MonoBehaviour)component, (IEnumerator)result);
				}
				else if (field != null && value != null) field.SetValue(component, Convert(value, field.FieldType));
				else if (property != null && value != null) property.SetValue(component, Convert(value, property.PropertyType));
				else Console.WriteLine("no member " + words[2] + " on " + words[1]);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void PrintScreen()
		{
			Console.WriteLine("orientation " + Screen.orientation);
			foreach (string line in GUI.drawn) Console.WriteLine(line);
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
				{
					if (c is UI.Text && ((Behaviour)c).enabled) Console.WriteLine("Text " + o.name + " \"" + OneLine(((UI.Text)c).text) + "\"");
					if (c is TextMesh) Console.WriteLine("TextMesh " + o.name + " \"" + OneLine(((TextMesh)c).text) + "\"");
					if (c is GUIText && ((Behaviour)c).enabled) Console.WriteLine("GUIText " + o.name + " \"" + OneLine(((GUIText)c).text) + "\"");
				}
		}

		static void Show(string name)
		{
			GameObject o = Find(name);
			if (o == null) return;
			Animation animation = o.GetComponent<Animation>();
			Renderer renderer = o.GetComponent<Renderer>();
			Material material = renderer == null ? null : renderer.material;
			Console.WriteLine(name + " position " + o.transform.position + " euler " + o.transform.eulerAngles
				+ " clip " + (animation == null || string.IsNullOrEmpty(animation.playing) ? "none" : animation.playing)
				+ " texture " + (material == null || material.mainTexture == null ? "none" : material.mainTexture.name)
				+ " offset " + (material == null ? new Vector2(0, 0) : material.offset));
		}

		internal static string Number(float value)
		{
			double rounded = Math.Round(value, 3);
			return (rounded == 0 ? 0 : rounded).ToString(CultureInfo.InvariantCulture);
		}

		internal static string OneLine(string text) { return (text ?? string.Empty).Replace("\n", "\\n"); }

		static bool Alive(Component c) { return !c.destroyed && !c.owner.destroyed; }

		static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour && Alive(c) && ((Behaviour)c).enabled && !((Behaviour)c).started)
					{
						((Behaviour)c).started = true;
						Send(c, "Start", null);
					}
			if (Time.timeScale > 0) Physics();
			ForEachEnabled(objects.ToArray(), "Update");
			foreach (Coroutine routine in coroutines.ToArray())
			{
				if (!Alive(routine.owner)) coroutines.Remove(routine);
				else if (frame >= routine.resumeFrame && Time.time >= routine.resumeAt - 1e-4f && !Step(routine)) coroutines.Remove(routine);
			}
			GUI.drawn = new List<string>();
			// OnGUI runs once per frame here, unlike Unity, which calls it several times a frame,
			// once per GUI event such as layout and repaint.
			ForEachEnabled(objects.ToArray(), "OnGUI");
			Input.wentDown.Clear();
			Input.wentUp.Clear();
			EndOfFrame();
		}

		static void ForEachEnabled(GameObject[] scene, string message)
		{
			foreach (GameObject o in scene)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour && Alive(c) && ((Behaviour)c).enabled && ((Behaviour)c).started)
					{
						GUI.skin = null;
						Send(c, message, null);
					}
		}

		// Each contact sends its message to every component of both objects, each naming the other.
		static void Physics()
		{
			foreach (Contact contact in contacts.ToArray())
			{
				if (contact.a.destroyed || contact.b.destroyed)
				{
					contacts.Remove(contact);
					continue;
				}
				string message = contact.message;
				foreach (Component c in contact.a.components.ToArray()) Send(c, message, new Collision(contact.b));
				foreach (Component c in contact.b.components.ToArray()) Send(c, message, new Collision(contact.a));
				if (message == "OnCollisionExit") contacts.Remove(contact);
				else contact.message = "OnCollisionStay";
			}
		}

		// Calls a message method found by name, public or not, with or without its one parameter.
		internal static void Send(Component c, string message, object argument)
		{
			if (c.destroyed) return;
			string key = c.GetType().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type t = c.GetType(); method == null && t != typeof(Component); t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
						m => m.Name == message && m.GetParameters().Length <= 1);
				messages[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e) { Console.Error.WriteLine(e); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			if (Step(coroutine)) coroutines.Add(coroutine);
			return coroutine;
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Step(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			// Only WaitForSeconds delays a coroutine. Any other yielded value, a nested coroutine
			// included, resumes it on the next frame, unlike Unity, which waits for a yielded
			// coroutine to finish.
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeFrame = frame + 1;
			coroutine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void EndOfFrame()
		{
			foreach (Object obj in toDestroy.ToArray())
			{
				if (obj is GameObject) DestroyTree((GameObject)obj);
				else if (obj is Component && !(obj is Transform))
				{
					obj.destroyed = true;
					((Component)obj).owner.components.Remove((Component)obj);
				}
			}
			toDestroy.Clear();
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				foreach (GameObject o in objects.ToArray())
					if (!o.transform.root.gameObject.kept) DestroyTree(o);
				Load(name);
			}
		}

		static void DestroyTree(GameObject o)
		{
			foreach (Transform child in o.transform) DestroyTree(child.gameObject);
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			o.transform.SetParent(null);
		}

		// Builds a scene, then wakes every component it made, enabled or not.
		static void Load(string name)
		{
			int before = objects.Count;
			building = true;
			try
			{
				scenes[name]();
			}
			finally
			{
				building = false;
			}
			Awake(objects.GetRange(before, objects.Count - before));
		}

		static void Awake(List<GameObject> made)
		{
			foreach (GameObject o in made)
				foreach (Component c in o.components.ToArray()) Send(c, "Awake", null);
		}

		// Unity gives a script's serialized fields values: no style, text or list is left null.
		internal static void Serialize(Component c)
		{
			foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(c) != null) continue;
				// Only public fields of these three kinds are filled. Unity also creates empty
				// lists and serializable class instances, and fills private fields marked
				// SerializeField.
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(c, new GUIStyle());
				else if (field.FieldType == typeof(string)) field.SetValue(c, string.Empty);
				else if (field.FieldType.IsArray) field.SetValue(c, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			}
		}

		// Copies an object with its children and their components' fields; fields that referred to the
		// original or one of its children refer to the copy's counterpart.
		internal static GameObject Instantiate(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			int before = objects.Count;
			GameObject copy = Copy(original, copies);
			copy.name = original.name + "(Clone)";
			foreach (Object made in copies.Values)
				if (made is Component && !(made is Transform))
					foreach (FieldInfo field in Fields(made.GetType()))
					{
						object value = field.GetValue(made);
						Object target;
						if (value is Object && copies.TryGetValue((Object)value, out target)) field.SetValue(made, target);
						else if (value is Object[])
						{
							Object[] list = (Object[])((Object[])value).Clone();
							for (int i = 0; i < list.Length; i++)
								if (list[i] != null && copies.TryGetValue(list[i], out target)) list[i] = target;
							field.SetValue(made, list);
						}
					}
			// While a scene is being built, copies wait for Load's Awake pass; Unity calls Awake
			// on them inside Instantiate.
			if (!building) Awake(objects.GetRange(before, objects.Count - before));
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.transform.CopyLocal(original.transform);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			for (int i = 1; i < original.components.Count; i++)
			{
				Component source = original.components[i];
				Component made = (Component)Activator.CreateInstance(source.GetType());
				made.owner = copy;
				// Every instance field, private ones included, is copied by reference, and only
				// Object[] arrays are later cloned. Unity copies only serialized fields, gives the
				// copy its own arrays and lists, and leaves other fields at their defaults.
				foreach (FieldInfo field in Fields(source.GetType())) field.SetValue(made, field.GetValue(source));
				if (source is Behaviour) ((Behaviour)made).enabled = ((Behaviour)source).enabled;
				copy.components.Add(made);
				copies[source] = made;
			}
			foreach (Transform child in original.transform)
			{
				GameObject childCopy = Copy(child.gameObject, copies);
				childCopy.transform.SetParent(copy.transform);
			}
			return copy;
		}

		static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				fields.AddRange(t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
			return fields;
		}
	}
}
