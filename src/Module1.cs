/*
 * Ends the process whose id is the only command-line argument after a one-second pause, and
 * reports a wrong argument count or most failures in a message box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Threading;

namespace KillVBADialog
{
    [StandardModule]
    internal sealed class Module1
    {
        [STAThread]
        public static void Main(string[] sArgs)
        {
            ProjectData.ClearProjectError();
            try
            {
                if (sArgs.Length == 0)
                {
                    Interaction.MsgBox("No process id passed to routine!", MsgBoxStyle.OkOnly, null);
                    return;
                }
                if (sArgs.Length == 1)
                {
                    // Waits one second before the lookup, so the target process has that long
                    // before it is ended.
                    Thread.Sleep(1000);
                    int processId = Conversions.ToInteger(Conversion.Int(sArgs[0]));
                    // GetProcessById throws ArgumentException instead of returning null when no
                    // process has that id, so that case goes to the catch block.
                    if (!Information.IsNothing(Process.GetProcessById(processId)))
                    {
                        Process.GetProcessById(processId).Kill();
                    }
                }
                else
                {
                    // Str puts a space before non-negative numbers, so two arguments show " 2
                    // arguments passed to the routine".
                    Interaction.MsgBox(Conversion.Str(sArgs.Length) + " arguments passed to the routine", MsgBoxStyle.OkOnly, null);
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                // VB maps ArgumentException to error 5, so a process that has already exited ends
                // quietly, while other errors show their description.
                if (Information.Err().Number != 5)
                {
                    Interaction.MsgBox(Information.Err().Description, MsgBoxStyle.OkOnly, null);
                }
                ProjectData.ClearProjectError();
            }
        }
    }
}
