/*
 * HandleLog is subscribed to Unity's log event while the component is enabled, so lines are
 * collected only during that time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the recent log lines and writes a bug report (version, platform, those lines) to
/// persistentDataPath/BugReport-{time}.txt; while AutoBugReportEnabled is set, a logged exception writes one too.
/// </summary>
public class BugReportingScript : MonoBehaviour {
    public int MaxLogLines = 100;
    private readonly Queue<string> lines_ = new Queue<string>();

    void OnEnable() {
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable() {
        Application.logMessageReceived -= HandleLog;
    }

    private void HandleLog(string condition, string stackTrace, LogType type) {
        // Exception entries carry their stack trace on the following lines; other types keep only
        // the message.
        lines_.Enqueue(type == LogType.Exception ? string.Format("[{0}] {1}\n{2}", type, condition, stackTrace) : string.Format("[{0}] {1}", type, condition));
        // Drops the oldest entries until at most MaxLogLines remain. With the default of 100, the
        // 101st line pushes out the first.
        while (lines_.Count > MaxLogLines) {
            lines_.Dequeue();
        }
        // Instance is checked first, so an exception logged before the locator exists writes no
        // report.
        if (type == LogType.Exception && GlobalServiceLocator.Instance != null && GlobalServiceLocator.ApplicationService.AutoBugReportEnabled) {
            CreateBugReport();
        }
    }

    public void CreateBugReport() {
        var v = GlobalServiceLocator.ApplicationService.VersionInfo;
        // The file name carries the local time down to seven fractional-second digits.
        var path = Path.Combine(Application.persistentDataPath, "BugReport-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff") + ".txt");
        File.WriteAllText(path, string.Format("Version: {0}.{1}.{2}.{3}\nPlatform: {4}\n\n{5}\n",
            v.major, v.minor, v.patch, v.build, Application.platform, string.Join("\n", lines_)));
        Debug.Log("Bug report written: " + path);
    }
}

namespace BugReporting
{
}
