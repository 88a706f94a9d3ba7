public partial class GumpParticleSystemFactory {
    /// <summary>
    /// Protected, so derived classes can reach the controller given at construction.
    /// </summary>
    protected GumpGameController pController;
    public GumpParticleSystemFactory(GumpGameController pController) {
        this.pController = pController;
    }
}
