// Stand-in for the outside action camera controller: a behaviour that the game turns on and off, and nothing more.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
}
