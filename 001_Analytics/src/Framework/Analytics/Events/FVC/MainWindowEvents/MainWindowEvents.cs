/*
 * Events for main-window interactions, grouped by nesting into menus, the bottom bar, the top
 * buttons and promotions. Every event derives from BaseEvent, which implements IEvent. The outer
 * classes only group types, so a nested class such as MenuFile.AddVideo does not derive from
 * MenuFile. MenuFile.AddVideo and TopButtons.AddVideo are therefore distinct types that share a
 * short name. Most events carry no data; the few that do take it through their constructors or
 * return constants.
 */
namespace Analytics.Events.FVC.MainWindowEvents
{
    /// <summary>
    /// Identifies which promotion a Promotion event refers to.
    /// </summary>
    public enum PromotionType
    {
        MegaPack,
        GoldPack,
        SubtitlesPack,
        SuperSale,
        VideoDownloader,
        AudioConverter,
        YouTubeToMp3Boom,
        MusicBox,
        SocialFacebook,
        SocialGooglePlus,
        SocialYoutube
    }

    /// <summary>
    /// Has no members of its own and only scopes the nested event types.
    /// </summary>
    public class MainWindowEvents
    {
        public MainWindowEvents() {}

        /// <summary>
        /// Abstract, so it cannot be instantiated; the event classes nested in it are concrete and
        /// do not inherit from it.
        /// </summary>
        public abstract class BottomButtonsBar
        {
            protected BottomButtonsBar() {}

            /// <summary>
            /// Records the format name that was clicked, exactly as the caller passes it.
            /// </summary>
            public class FormatClick: BaseEvent
            {
                public FormatClick(string format) {
                    Format = format;
                }

                public string Format { get; }
            }

            /// <summary>
            /// The two scroll events differ only in their constant Direction, which is Left or
            /// Right.
            /// </summary>
            public class LeftScrollButton: BaseEvent
            {
                public LeftScrollButton() {}
                
                public string Direction { get { return "Left"; } }
            }

            public class RightScrollButton: BaseEvent
            {
                public RightScrollButton() {}
                
                public string Direction { get { return "Right"; } }
            }

            /// <summary>
            /// Has the same shape as FormatClick but is a separate type, so the two clicks can be
            /// told apart.
            /// </summary>
            public class AddToFavorites : BaseEvent
            {
                public AddToFavorites(string format)
                {
                    Format = format;
                }

                public string Format { get; }
            }
        }

        /// <summary>
        /// Common base for every event here; its protected constructor means it can be instantiated
        /// only through derived classes.
        /// </summary>
        public abstract class BaseEvent : IEvent
        {
            protected BaseEvent() {}
        }

        /// <summary>
        /// Menu events with no payload; the type name alone tells which menu they stand for.
        /// </summary>
        public class MenuDonate: BaseEvent
        {
            public MenuDonate() {}
        }

        public class MenuActivateKey: BaseEvent
        {
            public MenuActivateKey() {}
        }

        public class MenuConvert: BaseEvent
        {
            public MenuConvert() {}
        }

        /// <summary>
        /// The menu and its items are both events here: MenuEdit is itself an IEvent, and Edit,
        /// Paste, Remove and RemoveAll nested in it are separate BaseEvent types.
        /// </summary>
        public class MenuEdit: BaseEvent
        {
            public MenuEdit() {}

            public class Edit: BaseEvent
            {
                public Edit() {}
            }

            public class Paste: BaseEvent
            {
                public Paste() {}
            }

            public class Remove: BaseEvent
            {
                public Remove() {}
            }

            public class RemoveAll: BaseEvent
            {
                public RemoveAll() {}
            }
        }

        /// <summary>
        /// File menu items, referred to as MenuFile.X so they do not clash with the same names
        /// under TopButtons.
        /// </summary>
        public class MenuFile: BaseEvent
        {
            public MenuFile() {}

            public class AddVideo: BaseEvent
            {
                public AddVideo() {}
            }

            public class AddAudio: BaseEvent
            {
                public AddAudio() {}
            }

            public class AddDvd: BaseEvent
            {
                public AddDvd() {}
            }

            public class AddPhoto: BaseEvent
            {
                public AddPhoto() {}
            }

            public class SaveProject: BaseEvent
            {
                public SaveProject() {}
            }

            public class LoadProject: BaseEvent
            {
                public LoadProject() {}
            }

            public class Options: BaseEvent
            {
                public Options() {}
            }

            public class Exit: BaseEvent
            {
                public Exit() {}
            }
        }

        /// <summary>
        /// Help menu items, including the pack and branding entries; each one is a BaseEvent with
        /// no payload.
        /// </summary>
        public class MenuHelp: BaseEvent
        {
            public MenuHelp() {}

            public class IntroVideo: BaseEvent
            {
                public IntroVideo() {}
            }

            public class SupportedFormats: BaseEvent
            {
                public SupportedFormats() {}
            }

            public class SupportedSites: BaseEvent
            {
                public SupportedSites() {}
            }

            public class VersionHistory: BaseEvent
            {
                public VersionHistory() {}
            }

            public class RemoveBranding: BaseEvent
            {
                public RemoveBranding() {}
            }

            public class GetGoldPack: BaseEvent
            {
                public GetGoldPack() {}
            }

            public class GetSubtitlesPack: BaseEvent
            {
                public GetSubtitlesPack() {}
            }

            public class GetSuperSpeedPack: BaseEvent
            {
                public GetSuperSpeedPack() {}
            }

            public class GetMegaPack: BaseEvent
            {
                public GetMegaPack() {}
            }

            public class About: BaseEvent
            {
                public About() {}
            }

            public class PaymentSettings: BaseEvent
            {
                public PaymentSettings() {}
            }
        }

        /// <summary>
        /// The only event here with an enum payload; Type is set once, in the constructor.
        /// </summary>
        public class Promotion: BaseEvent
        {
            public Promotion(PromotionType type) {
                Type = type;
            }

            public PromotionType Type { get; }
        }

        /// <summary>
        /// Another grouping that cannot be instantiated. Its AddVideo, AddAudio, AddDvd and
        /// AddPhoto mirror the MenuFile items but are separate types.
        /// </summary>
        public abstract class TopButtons
        {
            protected TopButtons() {}

            public class AddVideo : BaseEvent
            {
                public AddVideo() {}
            }

            public class AddAudio : BaseEvent
            {
                public AddAudio() {}
            }

            public class AddDvd : BaseEvent
            {
                public AddDvd() {}
            }

            public class AddPhoto : BaseEvent
            {
                public AddPhoto() {}
            }

            public class PasteUrl : BaseEvent
            {
                public PasteUrl() {}
            }

            public class DravotoCom : BaseEvent
            {
                public DravotoCom() {}
            }           
        }
    }
}
