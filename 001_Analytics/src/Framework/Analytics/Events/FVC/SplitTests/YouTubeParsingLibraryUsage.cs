/*
 * Events for a split test around YouTube parsing: first starts, parsing starts, successes,
 * failures, parser failures and retry presses. Each event records the caller's SplitTestGroup.
 * ParserFailEvent and ParsingStartedEvent also record a parser type name.
 */
using SplitTesting;

namespace Analytics.Events.FVC.SplitTests
{
    /// <summary>
    /// Has no members of its own and only scopes the nested events; it is not an IEvent itself.
    /// </summary>
    public class YouTubeParsingLibraryUsage
    {
        public YouTubeParsingLibraryUsage() {}

        /// <summary>
        /// Differs from ParsingFailedEvent by also naming the parser type; the two are separate
        /// types.
        /// </summary>
        public class ParserFailEvent: IEvent
        {
            public ParserFailEvent(SplitTestGroup group, string parserTypeName) {
                Group = group;
                ParserTypeName = parserTypeName;
            }

            public SplitTestGroup Group { get; }

            public string ParserTypeName { get; }
        }
        
        public class ParsingStartedEvent: IEvent
        {
            public ParsingStartedEvent(SplitTestGroup group, string parserTypeName) {
                Group = group;
                ParserTypeName = parserTypeName;
            }

            public SplitTestGroup Group { get; }

            public string ParserTypeName { get; }
        }

        public class RetryButtonPressedEvent: IEvent
        {
            public RetryButtonPressedEvent(SplitTestGroup group) {
                Group = group;
            }

            public SplitTestGroup Group { get; }

                       
        }

        public class ParsingSucceededEvent: IEvent
        {
            public ParsingSucceededEvent(SplitTestGroup group) {
                Group = group;
            }

            public SplitTestGroup Group { get; }

                       
        }

        public class ParsingFailedEvent: IEvent
        {
            public ParsingFailedEvent(SplitTestGroup group) {
                Group = group;
            }

            public SplitTestGroup Group { get; }

                       
        }



        /// <summary>
        /// FirstStartEvent and FvdFirstStartEvent have the same shape but are distinct types, so
        /// the type alone tells them apart.
        /// </summary>
        public class FirstStartEvent: IEvent
        {
            public FirstStartEvent(SplitTestGroup group) {
                Group = group;
            }

            public SplitTestGroup Group { get; }

                       
        }

        public class FvdFirstStartEvent : IEvent
        {
            public FvdFirstStartEvent(SplitTestGroup group)
            {
                Group = group;
            }

            public SplitTestGroup Group { get; }
        }
    }
}
