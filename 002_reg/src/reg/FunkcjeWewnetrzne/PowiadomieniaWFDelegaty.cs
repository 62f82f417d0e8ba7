/*
 * Declares an event-handler delegate type that passes a sender and a string.
 */
using System;

namespace reg.FunkcjeWewnetrzne
{
    /// <summary>
    /// Being internal, it is visible only within this assembly.
    /// </summary>
    internal delegate void OnPastEventHandler(object source, String tekst);

}
