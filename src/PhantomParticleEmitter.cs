using UnityEngine;

/// <summary>
/// Owns the particles it gives off. A particle that is destroyed tells its emitter, which then
/// destroys the particle's game object, so nothing of it is left behind.
/// </summary>
public class PhantomParticleEmitter : MonoBehaviour
{
	public virtual void OnParticleFinished(GameObject particle)
	{
		Destroy(particle);
	}
}
