/// <summary>
/// The controller that a GumpParticleSystemFactory is made for; the factory only keeps it.
/// </summary>
public class GumpGameController
{
}
