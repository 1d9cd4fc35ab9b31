using JalviNor;

namespace Tests
{
    /// <summary>Points the engine at the local test database as the host does, from its settings.</summary>
    internal static class EngineDb
    {
        private static bool done;

        public static void Use()
        {
            if (done) return;
            CadHost.Program.SetDatabaseFromSettings();
            MyRegistry.SetDatabaseQueryTimeout(30, false);
            done = true;
        }
    }
}
