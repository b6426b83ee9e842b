/*
 * Registers, or replaces, a scheduled task that runs once a day, using the Task Scheduler managed
 * wrapper, and returns true whenever registration does not throw.
 */
using Microsoft.Win32.TaskScheduler;
using System.IO;
using System.Threading.Tasks;

namespace TELRAREX.common
{
    class TaskScheduler
    {
        public bool Register_Task()
        {
            // 建立一個新的工作項目
            using (TaskService ts = new TaskService())
            {
                TaskDefinition task = ts.NewTask();
                task.RegistrationInfo.Description = "Telrarex Deployment Auto Update";
                task.Triggers.Add(new DailyTrigger { DaysInterval = 1 });

                // ExecAction takes a path, arguments and a working directory, and the current
                // directory is passed as both the argument and the working directory.
                task.Actions.Add(new ExecAction("notepad.exe", Directory.GetCurrentDirectory(), Directory.GetCurrentDirectory()));
                ts.RootFolder.RegisterTaskDefinition(@"Telrarex Deplyment Tools", task, TaskCreation.CreateOrUpdate, "Telrarex");
            }
            return true;
        }
    }

}
