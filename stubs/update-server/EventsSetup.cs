// Stand-in for the Events installer that the update site offers: it installs nothing and
// only writes which version it stands in for.
using System;

class EventsSetup
{
    static void Main()
    {
        Console.WriteLine("Events setup stand-in for version VERSION");
    }
}
