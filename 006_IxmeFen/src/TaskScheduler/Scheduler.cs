/*
 * Registers a Windows scheduled task with a single time trigger, offSeconds from now, that
 * launches an executable, and logs the steps through the optional logger. RunOnceSystem registers
 * it as SYSTEM at the highest run level. RunOnceNormal registers it with an interactive token at
 * the limited run level. Each returns true once the task is registered, or false after logging the
 * exception message.
 */
using Microsoft.Win32.TaskScheduler;

using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

using IxmeFen.Func;

using Action = Microsoft.Win32.TaskScheduler.Action;

#pragma warning disable CA1416

namespace IxmeFen.TaskScheduler {
   public static class Scheduler {
      public static bool RunOnceSystem(string taskName, string exeName, string exeArgs, int offSeconds, IFuncLogger? funcLogger) {
         funcLogger?.WriteLine("Scheduler Register");
         try {
            using TaskService tService = new();
            using Trigger regTrigger = Trigger.CreateTrigger(TaskTriggerType.Time);
            // The trigger time is local time.
            regTrigger.StartBoundary = DateTime.Now.AddSeconds(offSeconds);

            using ExecAction regAction = (ExecAction)Action.CreateAction(TaskActionType.Execute);
            // The path is quoted so that a path containing spaces stays one path.
            regAction.Path = "\"" + exeName + "\"";
            regAction.Arguments = exeArgs;

            // AddTask registers the task and returns it; its definition is then changed and
            // registered again under the same name, with CreateOrUpdate replacing the first
            // registration.
            var task = tService.AddTask(taskName, regTrigger, regAction, null, null, TaskLogonType.InteractiveToken);
            task.Definition.Principal.RunLevel = TaskRunLevel.Highest;
            // Registered for the SYSTEM account with the service-account logon type.
            tService.RootFolder.RegisterTaskDefinition(taskName, task.Definition, TaskCreation.CreateOrUpdate, "SYSTEM", null, TaskLogonType.ServiceAccount);

            funcLogger?.WriteLine("Task    " + taskName);
            funcLogger?.WriteLine("- run   " + exeName);
            funcLogger?.WriteLine("- args  " + exeArgs);

            return true;
         } catch(Exception exp1) {
            // Only the message is logged; the caller sees false.
            funcLogger?.WriteLine(exp1.Message + "");
         }

         return false;
      }

      public static bool RunOnceNormal(string taskName, string exeName, string exeArgs, int offSeconds, IFuncLogger? funcLogger) {
         funcLogger?.WriteLine("Scheduler Register");
         try {
            using TaskService tService = new();
            using Trigger regTrigger = Trigger.CreateTrigger(TaskTriggerType.Time);
            regTrigger.StartBoundary = DateTime.Now.AddSeconds(offSeconds);

            using ExecAction regAction = (ExecAction)Action.CreateAction(TaskActionType.Execute);
            regAction.Path = "\"" + exeName + "\"";
            regAction.Arguments = exeArgs;

            var task = tService.AddTask(taskName, regTrigger, regAction, null, null, TaskLogonType.InteractiveToken);
            // LUA is the limited run level, without elevation.
            task.Definition.Principal.RunLevel = TaskRunLevel.LUA;
            tService.RootFolder.RegisterTaskDefinition(taskName, task.Definition, TaskCreation.CreateOrUpdate, null, null, TaskLogonType.InteractiveToken);

            funcLogger?.WriteLine("Task    " + taskName);
            funcLogger?.WriteLine("- run   " + exeName);
            funcLogger?.WriteLine("- args  " + exeArgs);

            return true;
         } catch(Exception exp1) {
            funcLogger?.WriteLine(exp1.Message + "");
         }

         return false;
      }
   }
}
