// Stand-in for the Windows Script Host Object Model COM library (IWshRuntimeLibrary), which no NuGet package serves and dotnet build cannot reference.
// Both types are late-bound IDispatch views, so on Windows the WScript.Shell object that MainWindow.CreateShortcut creates answers them by member name.
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface WshShell
    {
        IWshShortcut CreateShortcut(string PathLink);
    }

    [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        string Description { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }
}
