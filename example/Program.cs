using System;
using CsAutomation;

namespace Example
{
    /// <summary>
    /// Plays the caller and the user: each number goes to executeCommand, any other word opens that
    /// presentation; after each, every state change that a wait on m_sem picks up is printed.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            CSPowerPoint ppt = new CSPowerPoint();
            foreach (string arg in args)
            {
                int command;
                if (int.TryParse(arg, out command))
                    ppt.executeCommand(command);
                else
                    ppt.m_pptApp.Presentations.Open(arg);

                while (ppt.m_sem.WaitOne(0))
                {
                    Console.WriteLine("{0}: m_pptstate {1}, m_hwndSSW {2}", arg, ppt.m_pptstate, ppt.m_hwndSSW);
                }
                Console.WriteLine("{0}: m_work_mode {1}", arg, ppt.m_work_mode);
            }
        }
    }
}
