/*
 * Picks one item from a list of candidates; the implementation decides how.
 */
using System.Collections.Generic;

namespace Toggling.Experiments
{
    public interface ICroupier<T>
    {
        T RollTheDice(List<T> candidates);
    }
}
