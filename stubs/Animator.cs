// Stand-in for the Unity engine, not the engine itself: an Animator that records its parameters
// and plays the named states the host gives it. A trigger enters the state of the same name; when
// the state's clip ends, its animation events and the OnStateExit of its behaviours run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class ScriptableObject : Object { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string name;
            public float length;
            public StateMachineBehaviour[] behaviours;
            public List<string> events = new List<string>();
        }

        private List<State> states = new List<State>();
        private string defaultState;
        private Dictionary<string, object> parameters = new Dictionary<string, object>();
        private List<string> triggers = new List<string>();
        private State current;
        private float stateTime;
        private bool playing;

        /// <summary>Stand-in only: a state with its clip length and the behaviours on it.</summary>
        public void AddState(string name, float length, params StateMachineBehaviour[] behaviours) =>
            states.Add(new State { name = name, length = length, behaviours = behaviours });

        /// <summary>Stand-in only: the state that plays whenever the object is switched on.</summary>
        public void SetDefaultState(string name) => defaultState = name;

        /// <summary>Stand-in only: an animation event that calls the method when the clip ends.</summary>
        public void AddEvent(string state, string methodName) => states.First(s => s.name == state).events.Add(methodName);

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
        public void SetTrigger(string name) => triggers.Add(name);

        internal override void AfterClone()
        {
            parameters = new Dictionary<string, object>(parameters);
            triggers = new List<string>();
            current = null;
            playing = false;
        }

        internal static void UpdateAll(float dt)
        {
            foreach (Animator a in Engine.Objects.SelectMany(g => g.components.OfType<Animator>()).ToArray())
                a.Tick(dt);
        }

        void Tick(float dt)
        {
            if (destroyed || !enabled || !gameObject.activeInHierarchy)
            {
                // Switched off, the animator goes back to its default state and parameters.
                if (playing)
                {
                    playing = false;
                    current = null;
                    triggers.Clear();
                    parameters.Clear();
                }
                return;
            }
            if (!playing)
            {
                playing = true;
                if (defaultState != null) Enter(states.First(s => s.name == defaultState));
            }
            foreach (string trigger in triggers.ToArray())
            {
                State next = states.FirstOrDefault(s => s.name == trigger);
                if (next == null) continue;
                triggers.Remove(trigger);
                Enter(next);
            }
            if (current == null) return;
            stateTime += dt;
            if (stateTime < current.length) return;
            State ended = current;
            current = null;
            foreach (string method in ended.events) SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
            foreach (StateMachineBehaviour b in ended.behaviours)
            {
                try { b.OnStateExit(this, new AnimatorStateInfo { length = ended.length }, 0); }
                catch (System.Exception e) { Debug.LogException(e); }
            }
        }

        void Enter(State state)
        {
            current = state;
            stateTime = 0;
        }
    }
}
