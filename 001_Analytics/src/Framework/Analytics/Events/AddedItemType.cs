/*
 * Lists the kinds of items that can be added and the UI or system routes they were added through.
 */
namespace Analytics.Events.FVC
{
    public enum AddedItemType
    {
        Unknown,
        Video,
        Audio,
        Photo,
        Dvd,
        Url
    }

    public enum AddedItemSource
    {
        Toolbar,
        MainWindowButtons,
        DragAndDrop,
        Clipboard,
        CommandLine,
        FileAssociation,
        ContextMenu,
        WizardButton
    }
}
