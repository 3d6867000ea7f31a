using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeFen.Async;

/// <summary>Tasks collected to be awaited together; null tasks are skipped.</summary>
public class TaskList : List<Task> {
    public Task Until() => Until(ToArray());

    /// <summary>Ends when every task has ended.</summary>
    public static Task Until(params Task[] tasks) => Task.WhenAll(tasks.Where(task => task != null));

    /// <summary>True when every task has ended within msTimeout; a fault of a task is thrown.</summary>
    public static async Task<bool> Within(int msTimeout, params Task[] tasks) {
        var allTasks = Until(tasks);
        if (await Task.WhenAny(allTasks, Task.Delay(msTimeout)) != allTasks) return false;
        await allTasks;
        return true;
    }
}
