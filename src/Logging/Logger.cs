/*
 * Keeps one shared logger per process that writes entries to a file under the user's application
 * data folder and raises an event with each new entry. The Instance getter builds the logger and
 * opens the file on first use. createLogFile loads any existing file text into an in-memory buffer
 * and reopens the file for writing. Every public Log, LogError, LogInfo and LogWarning call tags
 * the entry with the calling assembly's module name and passes it to the private Log. That method
 * prepends the entry to the buffer, trims the buffer to MaxFileSize characters and rewrites the
 * whole file. Close, reached through Dispose, releases the stream and turns logging off.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using System.Text;
using System.Xml.Serialization;
using System.Resources;
using wsdlIT.GLOBILIZATION;

namespace wsdlIT.Logging
{
	public class Logger : IDisposable
	{
		/// <summary>
		/// An entry is written only when its level is at or below Level, so with the default Level
		/// of level0 only level0 entries reach the file.
		/// </summary>
		public enum LogLevel
		{
			level0,
			level1,
			level2,
			level3,
			level4,
			level5,
			level6,
			level7,
			level8,
			level9,
			level10
		}
		
		public enum LogType
		{
			information,
			warning,
			error
		}
		
		const string LOGGING_GROUP_TAG = "INSPECTOR.LOG";
		const string LOGGING_SECTION_TAG = "Setting";
		
		/// <summary>
		/// Marked volatile so the unlocked null check in Instance sees the fully set-up logger once
		/// another thread has published it.
		/// </summary>
		private static volatile Logger instance;
		private System.IO.StreamWriter logStream;
		/// <summary>
		/// Text of the latest entry, in the short form handed to LogMessageSet handlers rather than
		/// the form stored in the file.
		/// </summary>
		private string currentLogString; 
		/// <summary>
		/// Handlers receive the short entry text together with its LogType.
		/// </summary>
		public delegate void showLogMessage (string message, LogType type);
		private LogType currentLogType;
        public event showLogMessage LogMessageSet;
        /// <summary>
        /// Whole log text with the newest entry first; every write replaces the file with this
        /// buffer, so it has to begin with the file's earlier contents.
        /// </summary>
        private StringBuilder logString = new StringBuilder();
		private bool loggingEnabled = true;
        private string Logfile;
        private string Logfolder;
		private LogLevel level = LogLevel.level0;
		/// <summary>
		/// Cap in characters, not bytes, applied to the buffer before each rewrite; 10000 by
		/// default.
		/// </summary>
		private int maxfilesize = 10000;
        #region singleton
   
        /// <summary>
        /// Protected so callers go through Instance, while a subclass can still construct its own
        /// logger.
        /// </summary>
        protected Logger()
        {
        }
        private static object synchroot = new object();

        public static Logger Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the logger exists,
                // and the inner test stops two threads that both saw null from building two
                // loggers.
                if (instance == null)
                {
                    lock (synchroot)
                    {
                        if (instance == null)
                        {
                            // Published only once set up, so no other thread sees it half made.
                            Logger logger = new Logger();
                            logger.Setup();
                            instance = logger;
                        }
                    }
                }
                return instance;
            }
        }
        #endregion


        public bool Enabled
        {
            get { return loggingEnabled; }
            set { loggingEnabled = value; }
        }

        public LogLevel Level
        {
            get { return level; }
            set { level = value; }
        }

        public int MaxFileSize
        {
            get { return maxfilesize; }
            set { maxfilesize = value; }
        }

		protected void Setup()
		{
			createLogFile();
		}
		

		public string CurrentLogString
		{
			get { return currentLogString; }
			// Assigning raises LogMessageSet with the current CurrentLogType, so the type has to
			// be set before the text, as Log does.
			set
			{
				currentLogString = value;
				if (LogMessageSet != null)
					LogMessageSet(currentLogString, currentLogType);
			}
		}

        public LogType CurrentLogType
        {
            get { return currentLogType; }
            set
            {
                currentLogType = value;
            }
        }

		private void readConfig()
		{
		}

        /**
            Name: createLogFile
        
            Description: Generates the File that is used for logging
                while at the same time appending the existing arror file.
        
            Inputs: none
        
            Results: none - other than the Filename to log error information to gets set
        **/
        private void createLogFile()
        {
            try
            {
                // Closes any writer already open so the file is not held twice if this runs again.
                if (logStream != null)
                {
                    logStream.Close();
                    logStream.Dispose();
                    logStream = null;
                }
                string s = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Paths are joined with backslashes from resource strings, so the log lives at
                // ApplicationData\root folder\log folder\log file.
                Logfolder = s + @"\"+  Resource1.APPLICATION_SESSION_ROOT_FOLDER+ @"\" + Resource1.LOG_FOLDER;
                Logfile = s + @"\" + Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" + Resource1.LOG_FOLDER + @"\" + Resource1.LOG_FILE;

                if (System.IO.File.Exists(Logfile))
                {
                    TextReader reader;
                    // Reads the old log into the buffer before the writer is opened, because the
                    // next line empties the file.
                    reader = new System.IO.StreamReader(Logfile);
                    logString.Append(reader.ReadToEnd());
                    reader.Close();
                    reader.Dispose();
                    // The StreamWriter(path) constructor truncates the file, so the earlier text
                    // lives only in logString until the next written entry puts it back.
                    logStream = new System.IO.StreamWriter(Logfile);
                }
                else
                {
                    try
                    {
                        // Creates the folder chain if needed; a failure here is shown in a message
                        // box and leaves logStream null, so every later entry is skipped.
                        System.IO.Directory.CreateDirectory(Logfolder);
                        logStream = System.IO.File.CreateText(Logfile);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }
                }
            }
            catch (System.IO.IOException)
            {
                // Any IO error while reading or reopening also leaves logStream null, which keeps
                // Log from writing.
                logStream = null;
            }
        }

        /**
            Name: Log
        
            Description: Where the actual logging is done.
                To prevent from too much log accumulation we can not log more that MaxFileSize characters to this file.
        
            Inputs: 
        
            Results: none
        **/
        private void Log(string unit, LogType logType, LogLevel level, string message)
        {
            // Serialises entries so the buffer edits, event and file rewrite of one call finish
            // before another call starts.
            lock (this)
            {
                // Skips the entry when the file could not be opened or when its level is above the
                // configured Level.
                if ((logStream != null) && (level <= Level))
                {
                    // Each Insert goes to position 0, so the three parts end up reversed: the
                    // buffer starts with the message, then the header line, then the wrapper,
                    // followed by older entries.
                    logString.Insert(0, " \r\n " + Resource1.LOG_MESSAGE_FORMAT_HEADER_WRAPPER);
                    logString.Insert(0, " \r\n " + string.Format(Resource1.LOG_MESSAGE_FORMAT_HEADER_LINE1, DateTime.Now.ToString(), unit, logTypeToString(logType), (int)level));
                    logString.Insert(0, " \r\n " + message);
                    currentLogString = ""; //clear the current log string in case of an error with the log format
                    currentLogType = logType;
                    // The event text uses its own layout: wrapper first, then time and type, then
                    // message, without the unit or level.
                    string newLogString = " \r\n " + Resource1.LOG_MESSAGE_FORMAT_HEADER_WRAPPER;
                    newLogString += " \r\n Time: " + System.DateTime.Now.ToString() + " " + logTypeToString(logType) + ":";
                    newLogString += " \r\n " + message;
                    // Set through the property, not the field, so LogMessageSet fires for this
                    // entry.
                    CurrentLogString = newLogString;

                    if (logString.Length > MaxFileSize)
                    {
                        // Truncation cuts the tail, which holds the oldest text, and can split an
                        // entry; a 10250-character buffer with MaxFileSize 10000 loses its last
                        // 250 characters.
                        logString.Length = MaxFileSize;
                    }

                    // Rewinds and empties the file before writing, so the file always equals the
                    // trimmed buffer rather than growing by appends.
                    logStream.BaseStream.Position = 0;
                    logStream.BaseStream.SetLength(0);
                    logStream.Write(logString.ToString());
                    logStream.Flush();
                }
            }
        }

        /// <summary>
        /// Log just about anything <br/>
        /// yes this is how you log
        /// </summary>
        /// <param name="logType">information|warning|error</param>
        /// <param name="level">l0|l1|...|l10</param>
        /// <param name="message">your message with a little details</param>
        public void Log(LogType logType, LogLevel level, string message)
        {
            if (Enabled)
            {
                // GetCallingAssembly names the assembly that called this public method, which is
                // why each overload calls it itself instead of forwarding to another public
                // overload that would report this assembly.
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, logType, level, message);
            }
        }
        /// <summary>
        /// Log a application error<br/>
        /// this is just a shortcut for Log(LogType.error, level, "your message")
        /// </summary>
        /// <param name="message">your message with a little details</param>
        /// <param name="level">l0|l1|...|l10</param>
        public void LogError(string message, LogLevel level)
        {
            if (Enabled)
            {
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, LogType.error, level, message);
            }
        }
        /// <summary>
        /// Log a Information<br/>
        /// this is just a shortcut for Log(LogType.information, level, "your message")
        /// </summary>
        /// <param name="message">your message with a little details</param>
        /// <param name="level">l0|l1|...|l10</param>
        public void LogInfo(string message, LogLevel level)
        {
            if (Enabled)
            {
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, LogType.information, level, message);
            }
        }
        /// <summary>
        /// Log a application error<br/>
        /// this is just a shortcut for Log(LogType.error, LogLevel.level0, "your message")
        /// </summary>
        /// <param name="message">your message with a little details</param>
        public void LogError(string message)
        {
            if (Enabled)
            {
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, LogType.error, LogLevel.level0, message);
            }
        }
        /// <summary>
        /// Log a application error<br/>
        /// this is just a shortcut for Log(LogType.error, LogLevel.level0, "your message")
        /// </summary>
        /// <param name="message">your message with a little details</param>
        public void LogError(string message, Exception e)
        {
            // Always logged at level0, so it passes the level filter whatever Level is set to.
            if (Enabled)
            {
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, LogType.error, LogLevel.level0, buildMessageWithExceptionInfo(message,e));
            }
        }

        /// <summary>
        /// Log a application warning<br/>
        /// this is just a shortcut for Log(LogType.warning, LogLevel.level0, "your message")
        /// </summary>
        /// <param name="message">your message with a little details</param>
        public void LogWarning(string message)
        {
            if (Enabled)
            {
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, LogType.warning, LogLevel.level0, message);
            }
        }
        /// <summary>
        /// Log a Information<br/>
        /// this is just a shortcut for Log(LogType.information, LogLevel.level0, "your message")
        /// </summary>
        /// <param name="message">your message with a little details</param>
        public void LogInfo(string message)
        {
            if (Enabled)
            {
                string callerModule = Assembly.GetCallingAssembly().ManifestModule.Name.ToUpper();
                Log(callerModule, LogType.information, LogLevel.level0, message);
            }
        }

		/// <summary>
		/// Any value outside the three named types is written with the INFORMATION label.
		/// </summary>
		private string logTypeToString (LogType logType)
		{
			switch (logType)
			{
				case LogType.error:
				return Resource1.ERROR;
				case LogType.warning:
				return Resource1.WARNING;
				case LogType.information:
				return Resource1.INFORMATION;
				default:
				return Resource1.INFORMATION;
			}
		}

		/// <summary>
		/// Walks the exception chain from outermost to innermost, adding an EXCEPTION label, the
		/// message and the stack trace for each, all separated by newlines; a null exception yields
		/// the message followed by one newline.
		/// </summary>
		private string buildMessageWithExceptionInfo(string message, Exception e)
		{
			string exceptionInfo = "";
			Exception innerException = e;
			
			while (innerException!=null)
			{
				exceptionInfo += Resource1.EXCEPTION;
				exceptionInfo += "\n";
				exceptionInfo += innerException.Message;
				exceptionInfo += "\n";
				exceptionInfo += innerException.StackTrace;
				exceptionInfo += "\n";
				innerException = innerException.InnerException;
			}

			string finalMessage = message + "\n" + exceptionInfo;

			return finalMessage;
		}

		/// <summary>
		/// IO errors while closing are ignored. Logging is switched off even then, so later calls
		/// through Instance do nothing because each public method checks Enabled.
		/// </summary>
		protected void Close()
		{
			try
			{
				if (logStream!=null)
				{
					logStream.Close();
					logStream.Dispose();
					logStream = null;
				}
			} 
			catch (System.IO.IOException)
			{
				// Do Nothing
			}
			loggingEnabled = false;
		}

		/// <summary>
		/// Closes only when disposing is true; called with false it does nothing.
		/// </summary>
		public virtual void Dispose (bool disposing)
		{
			if (disposing)
				this.Close();
		}

		public virtual void Dispose () 
		{
			this.Close();
		}
	}
}
