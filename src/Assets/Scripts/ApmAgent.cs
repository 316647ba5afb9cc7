/*
 * Forwards Unity exceptions to an APM service obtained from the core service factory. Init tags
 * that service with the SDK version and subscribes to Unity's log callback and the AppDomain
 * unhandled-exception event. Both handlers check the shared initialized flag before doing
 * anything. Logged exceptions arrive as text and go to the overload that parses a type and detail
 * from the message, while unhandled Exception objects go to the overload that rebuilds the stack
 * frame by frame. Both overloads end in ReportException, which rewrites the stack lines, adds
 * extra fields and sends the report.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Serialization;
using Debug = UnityEngine.Debug;

public sealed class ApmAgent
{
    private const string UnitySdkVersion = "unitySdkVersion";
    /// <summary>
    /// Set only by _RegisterExceptionHandler; every handler returns early while it is false, so
    /// nothing is reported before Init has run.
    /// </summary>
    private static bool _isInitialized;

    /// <summary>
    /// Key under which ReportException stores the first raw line of the stack trace.
    /// </summary>
    private const string LastFrame = "lastFrame";

    public static void Init()
    {
        // Prevents subscribing the handlers a second time, which would make each exception be
        // reported once per subscription.
        if (IsInitialized)
        {
            FenvaDex.Union.Log.D("ApmAgent has already been initialized.");
            return;
        }
        FenvaDex.Union.LGCoreServiceFactory.CreateApmService().AddApmTags(ApmAgent.UnitySdkVersion, "3.0.5.1");
        _RegisterExceptionHandler();
    }

    private static void _RegisterExceptionHandler()
    {
        Application.logMessageReceived += _OnLogCallbackHandler;
        AppDomain.CurrentDomain.UnhandledException += _OnUncaughtExceptionHandler;
        _isInitialized = true;
        FenvaDex.Union.Log.D("Register the log callback in Unity " + Application.unityVersion);
    }

    private static void _OnLogCallbackHandler(string condition, string stackTrace, LogType type)
    {
        // Only LogType.Exception entries pass; errors, warnings and plain logs are dropped. The
        // null name means the type must come from parsing the message.
        if (!IsInitialized) return;
        if (type != LogType.Exception) return;

        _HandleException(type, null, condition, stackTrace);
    }

    private static void _OnUncaughtExceptionHandler(object sender, UnhandledExceptionEventArgs eventArgs)
    {
        // Only System.Exception instances continue, since ExceptionObject is typed as object and
        // only an Exception can be walked for its stack.
        if (eventArgs == null || eventArgs.ExceptionObject == null) return;
        try
        {
            if (!(eventArgs.ExceptionObject is Exception))
                return;
        }
        catch
        {
            return;
        }
        if (!IsInitialized) return;

        _HandleException((Exception) eventArgs.ExceptionObject, null);
    }

    private static void _HandleException(Exception e, string message)
    {
        if (e == null) return;

        if (!IsInitialized) return;

        // Builds one line per frame, such as "Type.Method (Int32 count, String key) (at
        // /Assets/A.cs:12)", from the exception's own stack with file information requested.
        var name = e.GetType().Name;
        var reason = e.Message;
        if (!string.IsNullOrEmpty(message))
            reason = reason + Environment.NewLine + "***" + message;

        var sb = new StringBuilder("");
        StackTrace st = new StackTrace(e, true);
        for (var i = 0; i < st.FrameCount; i++)
        {
            StackFrame sf = st.GetFrame(i);
            // A frame whose method has no declaring type omits the Type.Method prefix but still
            // gets its parameter list.
            if (sf.GetMethod().DeclaringType != null)
                sb.AppendFormat("{0}.{1}", sf.GetMethod().DeclaringType.Name, sf.GetMethod().Name);

            var pars = sf.GetMethod().GetParameters();
            if (pars.Length == 0) sb.Append(" () ");
            else
            {
                sb.Append(" (");
                var parL = pars.Length;
                ParameterInfo p = null;
                for (var x = 0; x < parL; x++)
                {
                    p = pars[x];
                    sb.AppendFormat("{0} {1}", p.ParameterType.Name, p.Name);
                    if (x != parL - 1) sb.Append(", ");
                }
                p = null;
                sb.Append(") ");
            }

            var fileName = sf.GetFileName();
            // File and line are appended only when the frame yields a real file name.
            if (!string.IsNullOrEmpty(fileName) && !fileName.ToLower().Equals("unknown"))
            {
                fileName = fileName.Replace("\\", "/");
                // Example: "C:\proj\Assets\A.cs" becomes "C:/proj/Assets/A.cs", "/assets/" is
                // found at index 7, and the path is cut to "/Assets/A.cs". The fallback search
                // without the leading slash covers paths that begin at the Assets folder.
                var indexAssets = fileName.ToLower().IndexOf("/assets/", StringComparison.OrdinalIgnoreCase);
                if (indexAssets < 0)
                {
                    indexAssets = fileName.ToLower().IndexOf("assets/", StringComparison.OrdinalIgnoreCase);
                }

                // An index of 0 leaves the path whole, because nothing precedes the Assets folder.
                if (indexAssets > 0)
                {
                    fileName = fileName.Substring(indexAssets);
                }

                sb.AppendFormat("(at {0}:{1})", fileName, sf.GetFileLineNumber());
            }

            sb.AppendLine();
        }

        var stackTrace = sb.ToString();

        ReportException(name, reason, stackTrace);
    }

    /// <summary>
    /// Splits a Unity log message into an exception type and detail; a non-empty name overrides
    /// whatever type is parsed.
    /// </summary>
    private static void _HandleException(LogType logLevel, string name, string message, string stackTrace)
    {
        if (!IsInitialized) return;
        string exceptionType = null;
        string exceptionDetail = null;

        if (!string.IsNullOrEmpty(message))
        {
            try
            {
                // The message must contain "Exception" and match "Type: detail". For example,
                // "NullReferenceException: Object reference not set" yields that type and the
                // detail "Object reference not set". Singleline lets the detail span several
                // lines.
                if (LogType.Exception == logLevel && message.Contains("Exception"))
                {
                    var r = new Regex(@"^(?<errorType>\S+):\s*(?<errorMessage>.*)", RegexOptions.Singleline);
                    var m = r.Match(message);
                    if (m.Success)
                    {
                        exceptionType = m.Groups["errorType"].Value.Trim();
                        exceptionDetail = m.Groups["errorMessage"].Value.Trim();
                    }
                }
                else if (logLevel == LogType.Error && message.StartsWith("Unhandled Exception:"))
                {
                    // Handles messages that begin with "Unhandled Exception:" followed by a full
                    // type name and a detail that may carry an inline stack.
                    var r = new Regex(@"^Unhandled\s+Exception:\s*(?<exceptionName>\S+):\s*(?<exceptionDetail>.*)",
                        RegexOptions.Singleline);
                    var m = r.Match(message);
                    if (m.Success)
                    {
                        var exceptionName = m.Groups["exceptionName"].Value.Trim();
                        var originExceptionDetail = m.Groups["exceptionDetail"].Value.Trim();
                        // Keeps only the short type name. For example, in "System.IO.IOException"
                        // the last dot is at index 9, which leaves "IOException"; a name with no
                        // dot is used whole.
                        var typeEndIndex = exceptionName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase);
                        if (typeEndIndex > 0 && typeEndIndex != exceptionName.Length)
                        {
                            exceptionType = exceptionName.Substring(typeEndIndex + 1);
                        }
                        else
                        {
                            exceptionType = exceptionName;
                        }

                        // Text after the first " at " is treated as an inline stack. It is split
                        // into lines at each " at ", stripped of unknown-file and zero-offset
                        // markers, and appended to the incoming stack trace.
                        var atEndIndex = originExceptionDetail.IndexOf(" at ", StringComparison.OrdinalIgnoreCase);
                        if (atEndIndex > 0)
                        {
                            exceptionDetail = originExceptionDetail.Substring(0, atEndIndex);
                            // Skipping three characters drops " at" and leaves a leading space,
                            // which the later Trim removes.
                            var stackString = originExceptionDetail.Substring(atEndIndex + 3)
                                .Replace(" at ", "\n")
                                .Replace("in <filename unknown>:0", "")
                                .Replace("[0x00000]", "");
                            stackTrace = string.Format("{0}\n{1}", stackTrace, stackString.Trim());
                        }
                        else
                        {
                            exceptionDetail = originExceptionDetail;
                        }

                        // For Lua script exceptions carrying a Lua traceback, the detail is cut at
                        // "stack traceback:" instead. The text after that 16-character marker is
                        // appended, with each " [" entry starting a new line.
                        if (exceptionType.Equals("LuaScriptException") && originExceptionDetail.Contains(".lua") &&
                            originExceptionDetail.Contains("stack traceback:"))
                        {
                            atEndIndex = originExceptionDetail.IndexOf("stack traceback:",
                                StringComparison.OrdinalIgnoreCase);
                            if (atEndIndex > 0)
                            {
                                exceptionDetail = originExceptionDetail.Substring(0, atEndIndex);
                                var luaStackString = originExceptionDetail.Substring(atEndIndex + 16).Replace(" [", " \n[");
                                stackTrace = string.Format("{0}\n{1}", stackTrace, luaStackString.Trim());
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignore
            }

            // When parsing threw or matched nothing, the whole message becomes the detail.
            if (string.IsNullOrEmpty(exceptionDetail))
            {
                exceptionDetail = message;
            }
        }

        // With no name and no parsed type, the type falls back to "Unity" plus the log level, for
        // example "UnityException".
        if (string.IsNullOrEmpty(name))
        {
            if (string.IsNullOrEmpty(exceptionType))
            {
                // UnityError
                // UnityException
                exceptionType = string.Format("Unity{0}", logLevel.ToString());
            }
        }
        else
        {
            exceptionType = name;
        }

        ReportException(exceptionType, exceptionDetail, stackTrace);
    }

    /// <summary>
    /// Reports nothing when name is empty; appendExt adds extra fields to the report.
    /// </summary>
    public static void ReportException(string name, string reason, string stackTrace, Dictionary<string, object> appendExt = null)
    {
        if (string.IsNullOrEmpty(name)) return;

        if (string.IsNullOrEmpty(stackTrace))
        {
            // An empty stack is replaced by Unity's stack at this call, which shows the reporting
            // path rather than where the exception arose.
            stackTrace = StackTraceUtility.ExtractStackTrace();
        }

        string lastFrame = string.Empty;
        if (string.IsNullOrEmpty(stackTrace))
        {
            // A fixed placeholder is sent when no stack can be obtained at all.
            stackTrace = "Empty";
        }
        else
        {
            // If splitting or rewriting throws, the stack is sent unchanged.
            try
            {
                var lines = stackTrace.Split('\n');
                if (lines.Length > 0)
                {
                    var _tempStack = new StringBuilder();
                    // Taken before trimming and filtering, so it can be blank or a frame that the
                    // loop later skips.
                    lastFrame = lines[0];
                    string line;
                    var len = lines.Length;
                    for (var i = 0; i < len; i++)
                    {
                        line = lines[i];
                        if (!string.IsNullOrEmpty(line) && !string.IsNullOrEmpty(line.Trim()))
                        {
                            line = line.Trim();
                            // Drops generic-collection, ShimEnumerator and constructor frames.
                            if (line.StartsWith("System.Collections.Generic.") || line.StartsWith("ShimEnumerator")
                                                                              || line.Contains("..ctor")) continue;
                            // Colons in the method part become dots. When both "(at" and
                            // "/assets/" appear, the file part starts at the Assets folder and
                            // keeps its colon, so "A:B () (at C:/p/Assets/X.cs:10)" becomes "A.B
                            // () (at /Assets/X.cs:10)".
                            var atEndIndex = line.ToLower().IndexOf("(at", StringComparison.OrdinalIgnoreCase);
                            var indexAssets = line.ToLower().IndexOf("/assets/", StringComparison.OrdinalIgnoreCase);
                            if (atEndIndex > 0 && indexAssets > 0)
                            {
                                _tempStack.AppendFormat("{0}(at {1}", line.Substring(0, atEndIndex).Replace(":", "."), line.Substring(indexAssets));
                            }
                            else
                            {
                                // Without both markers, every colon in the line becomes a dot.
                                _tempStack.Append(line.Replace(":", "."));
                            }
                            _tempStack.AppendLine();
                        }
                    }

                    stackTrace = _tempStack.ToString();
                }
            }
            catch
            {
                // ignore
            }
        }

        // The two built-in fields win over appendExt: entries with either key are skipped, because
        // Add would throw on a duplicate key.
        var ext = new Dictionary<string, object>
        {
            {LastFrame, lastFrame},
            {UnitySdkVersion, "3.0.5.1"},
        };
        // 检查key，如果key相同的话会报错
        if (appendExt != null && appendExt.Count > 0)
        {
            foreach (var pair in appendExt.Where(pair => !ext.ContainsKey(pair.Key)))
            {
                ext.Add(pair.Key, pair.Value);
            }
        }

        FenvaDex.Union.LGCoreServiceFactory.CreateApmService().ReportException(name, reason, stackTrace, ext);
    }

    private static bool IsInitialized => _isInitialized;
}
