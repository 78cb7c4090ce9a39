/*
 * A marker feature type with no members; it is turned on by a command-line switch carrying its
 * class name.
 */
namespace Toggling
{
    public class LifetimePaymentAfterWeekIncompleteFeature : IIncompleteFeature
    {
    }
}
