public partial class DelegateFactory {
    public DelegateFactory() {
    }
    /// <summary>
    /// Runs at startup so the delegate table exists before scripts need it.
    /// </summary>
    public static void Init() {
        Register();
    }
}
