// Stand-in for the on-screen joystick asset's input class: the joystick is a device, so this keeps
// the value that each axis holds, which the host sets; an axis never set reads 0.
using System.Collections.Generic;

public static class ETCInput
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}
