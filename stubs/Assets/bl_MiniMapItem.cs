// Stand-in for the minimap asset's item: the icon of its GameObject on the minimap. Nothing is
// drawn; enabled shows or hides the icon, and DestroyItem takes it off the minimap for good.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>True once the icon is off the minimap. The component stays, so a repeat call does no harm.</summary>
    public bool Removed { get; private set; }

    public void DestroyItem(bool immediate) => Removed = true;
}
