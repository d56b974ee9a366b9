// Stand-in for the car controller asset: a plain component switched with enabled. There are no
// driving physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
