using UnityEngine;

/// <summary>
/// The Unity component that every slot game is.
/// </summary>
public class PhantomGame : MonoBehaviour
{
}
