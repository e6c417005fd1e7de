// Stand-in for Unity's UI (Text, Image, Button, CanvasGroup) and navigation agent: only the
// members this game's scripts and the host call. Nothing is drawn: the host prints the values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) { calls.Add(call); }

            public void Invoke()
            {
                foreach (Action call in calls.ToArray())
                    call();
            }

            // The same calls, those on objects of an instantiated original made on their copies.
            internal ButtonClickedEvent Copy(Dictionary<Object, Object> map)
            {
                var copy = new ButtonClickedEvent();
                foreach (Action call in calls)
                    copy.AddListener(call.Target is Object t && map.ContainsKey(t) ? (Action)call.Method.CreateDelegate(typeof(Action), map[t]) : call);
                return copy;
            }
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}
