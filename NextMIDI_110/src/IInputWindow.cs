/*
 * Contract for a titled window with View and events for deletion and title changes.
 */
namespace NextMIDI_110
{
    using System;

    public interface IInputWindow
    {
        event EventHandler Deleted;

        event EventHandler TitleChanged;

        string Title { get; }

        void View();
    }
}
