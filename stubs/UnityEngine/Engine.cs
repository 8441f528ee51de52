// Stand-in for the Unity engine's part: Time, Input, Screen, Application, scene loading, and the frame loop that
// sends the scripts Start, FixedUpdate, the contact messages and Update, moves bodies by their velocity and resumes coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here and also used as the physics step, whereas Unity's deltaTime varies
        /// from frame to frame.
        /// </summary>
        public const float deltaTime = 0.02f;

        public static float time;
    }

    public static class Input
    {
        public static float horizontal;

        public static readonly HashSet<string> buttonsDown = new HashSet<string>();

        /// <summary>
        /// Any axis but Horizontal reads 0 here, whereas Unity reads whatever its Input Manager
        /// defines for that axis.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0;

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
    }

    public static class Screen
    {
        public static int width, height;

        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullScreen)
        {
            Screen.width = width;
            Screen.height = height;
            Screen.fullScreen = fullScreen;
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only raises a flag that the example's read loop checks, whereas Unity closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static Action<int> builder;

        public static int scene;

        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        static readonly List<Contact> contacts = new List<Contact>();

        class Contact
        {
            public GameObject a, b;
            public bool entered, ended;
        }

        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            SceneManagement.SceneManager.next = -1;
            scene = index;
            builder(index);
        }

        // A slow frame runs several physics steps, a fast one none.
        public static void Step(int physicsSteps = 1)
        {
            Time.time += Time.deltaTime;
            Send("Start");
            for (int i = 0; i < physicsSteps; i++)
            {
                Send("FixedUpdate");
                foreach (var body in objects.Where(o => o.alive).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
                {
                    body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
                }
                SendContacts();
            }
            Send("Update");
            foreach (var source in objects.SelectMany(o => o.components.OfType<AudioSource>()).Where(s => s.isPlaying))
            {
                source.time += Time.deltaTime;
            }
            foreach (var due in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(due);
                Resume(due.owner, due.routine);
            }
            objects.RemoveAll(o => o.destroyAt <= Time.time);
            Input.buttonsDown.Clear();
            if (SceneManagement.SceneManager.next >= 0)
            {
                Load(SceneManagement.SceneManager.next);
            }
        }

        /// <summary>
        /// Contacts come only from these calls, whatever the positions, whereas Unity finds them
        /// from overlapping colliders.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            if (a.GetComponent<Collider2D>() != null && b.GetComponent<Collider2D>() != null)
            {
                contacts.Add(new Contact { a = a, b = b });
            }
        }

        public static void Leave(GameObject a, GameObject b)
        {
            foreach (var c in contacts.Where(c => (c.a == a && c.b == b) || (c.a == b && c.b == a)))
            {
                c.ended = true;
            }
        }

        public static void Click(string buttonName)
        {
            var button = GameObject.Find(buttonName)?.GetComponent<UI.Button>();
            if (button != null && button.gameObject.activeInHierarchy)
            {
                button.onClick?.Invoke();
            }
        }

        public static void DrawGizmos()
        {
            Gizmos.lines.Clear();
            foreach (var script in Scripts())
            {
                Call(script, "OnDrawGizmos");
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yielded value but WaitForSeconds, such as another coroutine, waits one frame
                // here, whereas Unity waits for that coroutine to finish.
                float wait = routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime;
                routines.Add((owner, routine, Time.time + wait));
            }
        }

        static List<MonoBehaviour> Scripts() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Send(string message)
        {
            foreach (var script in Scripts())
            {
                if (!script.enabled || !script.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                if (message != "Start" && script.enabled)
                {
                    Call(script, message);
                }
            }
        }

        static void SendContacts()
        {
            foreach (var c in contacts.ToList())
            {
                Collider2D colliderA = c.a.GetComponent<Collider2D>(), colliderB = c.b.GetComponent<Collider2D>();
                bool trigger = colliderA.isTrigger || colliderB.isTrigger;
                if (!c.entered && !c.ended)
                {
                    c.entered = Both(c, colliderA, colliderB, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                }
                // Only triggers get a stay message here; Unity also sends OnCollisionStay2D on
                // each step while colliders touch.
                if (c.entered && !c.ended && trigger)
                {
                    Both(c, colliderA, colliderB, "OnTriggerStay2D");
                }
                if (c.ended)
                {
                    if (c.entered)
                    {
                        Both(c, colliderA, colliderB, trigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
                    }
                    contacts.Remove(c);
                }
            }
        }

        static bool Both(Contact c, Collider2D colliderA, Collider2D colliderB, string message)
        {
            if (!c.a.alive || !c.b.alive || !colliderA.enabled || !colliderB.enabled)
            {
                return false;
            }
            Deliver(c.a, message, colliderB);
            Deliver(c.b, message, colliderA);
            return true;
        }

        // A trigger message hands over the other's collider, a collision message a Collision2D with the other object.
        static void Deliver(GameObject to, string message, Collider2D other)
        {
            object argument = message.StartsWith("OnTrigger") ? other : new Collision2D { gameObject = other.gameObject };
            foreach (var script in to.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, argument);
            }
        }

        // Unity calls the scripts' private methods by name.
        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
