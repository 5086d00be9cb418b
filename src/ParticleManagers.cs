public static class ParticleManagers
{
}
