// Stand-in for the panel maker's calibration tool (Calibration.exe in Calibration.zip).
// No panel is attached here: it says so and exits 0, a finished calibration.
using System;

namespace Calibration
{
    class Program
    {
        static int Main()
        {
            Console.WriteLine("Calibration stand-in: no panel is attached, nothing was calibrated.");
            return 0;
        }
    }
}
