/*
 * Declares a generic class that has a type parameter but no members.
 */
namespace NextMIDI_110
{
    public class MonitoredCollection<T>
    {
    }
}
