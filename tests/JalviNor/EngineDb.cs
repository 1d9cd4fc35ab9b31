using JalviNor;

namespace Tests
{
    /// <summary>Points the engine at the local test database through its own settings setters.</summary>
    internal static class EngineDb
    {
        private static bool done;

        public static void Use()
        {
            if (done) return;
            MyRegistry.SetDatabaseSkipRegistry();
            MyRegistry.SetDatabaseServerName("127.0.0.1,3307", false);
            MyRegistry.SetDatabaseCurrentDatabaseName("costengine", false);
            MyRegistry.SetDatabaseUserName("costengine", false);
            MyRegistry.SetDatabaseUserPassword("costengine", false);
            MyRegistry.SetDatabaseAuthenticationMode(MyRegistry.AuthenticationMode_SqlServer, false);
            MyRegistry.SetDatabaseQueryTimeout(30, false);
            done = true;
        }
    }
}
