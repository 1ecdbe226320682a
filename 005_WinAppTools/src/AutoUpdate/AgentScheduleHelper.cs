/*
 * Drives an external agent executable through command-line switches to register, unregister or
 * query a named task, and turns its exit codes into return values or exceptions. Each public
 * method builds an argument list for RunAgent, which starts the process without a shell or window,
 * waits up to thirty seconds and returns the exit code. Exit code zero means success everywhere,
 * and the exists query also reads the not-found code as a plain false.
 */
using System;
using System.Diagnostics;

namespace WinAppTools.AutoUpdate;

public static class AgentScheduleHelper
{
    /// <summary>
    /// Exit code the agent gives when the queried task is absent; Exists maps it to false instead
    /// of throwing.
    /// </summary>
    private const int NotFoundExitCode = 3;
    private static readonly TimeSpan agentTimeout = TimeSpan.FromSeconds(30);

    public static void Register(string agentExePath, string taskName, string pipeName)
    {
        var exitCode = RunAgent(agentExePath, "--register", "--task", taskName, "--pipe", pipeName);
        if (exitCode != 0)
        {
            throw new InvalidOperationException($"agent register failed with exit code {exitCode}");
        }
    }

    public static void Delete(string agentExePath, string taskName)
    {
        var exitCode = RunAgent(agentExePath, "--unregister", "--task", taskName);
        if (exitCode != 0)
        {
            throw new InvalidOperationException($"agent unregister failed with exit code {exitCode}");
        }
    }

    public static bool Exists(string agentExePath, string taskName)
    {
        var exitCode = RunAgent(agentExePath, "--exists", "--task", taskName);
        if (exitCode == 0)
        {
            return true;
        }
        if (exitCode == NotFoundExitCode)
        {
            return false;
        }

        throw new InvalidOperationException($"agent exists query failed with exit code {exitCode}");
    }

    private static int RunAgent(string agentExePath, params string[] arguments)
    {
        var processInfo = new ProcessStartInfo(agentExePath)
        {
            UseShellExecute = false,
            CreateNoWindow = true
        };
        foreach (var argument in arguments)
        {
            // Null entries are passed as empty strings so every switch keeps its position in the
            // list.
            processInfo.ArgumentList.Add(argument ?? string.Empty);
        }

        using var process = Process.Start(processInfo) ?? throw new InvalidOperationException("failed to start update agent");
        // On timeout the whole process tree is killed before throwing, so no agent child process
        // is left running.
        if (!process.WaitForExit((int)agentTimeout.TotalMilliseconds))
        {
            process.Kill(true);
            throw new InvalidOperationException("update agent did not exit in time");
        }

        return process.ExitCode;
    }
}
