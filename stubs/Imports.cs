// Stand-ins for the rest of what the scripts import, which can't be had here: Unity's UI types, the
// touch joystick asset's input and namespaces that the scripts use nothing from.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Slider : Component
    {
    }
}

namespace UnityEngine.SceneManagement { class Placeholder { } }
namespace UnityEngine.AI { class Placeholder { } }
namespace DialogueEditor { class Placeholder { } }

// The joystick's axes are the host's axes.
public static class ETCInput
{
    public static float GetAxis(string axisName) => Input.GetAxis(axisName);
}
