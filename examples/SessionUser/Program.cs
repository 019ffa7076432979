using BrataBex.SmartActivity.Service;
using System;
using System.Diagnostics;

// Prints the user name and SID of this program's own session.
internal class Program
{
    private static void Main()
    {
        var sessionId = Process.GetCurrentProcess().SessionId;
        WindowsSessionInfo.GetUserInfo(sessionId, out string userName, out string userSid);
        Console.WriteLine($"Session {sessionId}: user {userName}, SID {userSid}");
    }
}
