internal class Launcher {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.STAThread]
    internal static void Main() {
        // Initialisation must run before the application's Main; the static constructor already
        // called it once.
        RuntimeBootstrap.Initialize();
        SEOTool.Program.Main();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static Launcher() {
        RuntimeBootstrap.Initialize();
    }
}
