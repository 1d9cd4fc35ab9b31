namespace GUI.Interface
{
    /// <summary>
    /// The per-document data of the application that derives from BaseGuiApp.
    /// </summary>
    public interface IGuiDataModel
    {
        void Cleanup();
    }
}
