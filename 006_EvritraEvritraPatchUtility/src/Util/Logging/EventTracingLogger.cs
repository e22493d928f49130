/*
 * Declares an empty class with no members or behaviour.
 */
namespace Evritra.EvritraPatchUtility.Util.Logging
{
    class EventTracingLogger
    {
    }
}
