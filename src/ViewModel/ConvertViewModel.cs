/*
 * Converts a batch of videos to WebM by running ffmpeg.exe once per file on a thread-pool worker,
 * and reports status, progress, output size and the encoder's log to the bound view. A
 * ConvertVideosMessage starts the batch, and the worker builds each output path, starts the
 * encoder and waits for it before starting the next. Lines the encoder writes to standard error
 * feed both Output and ParseOutput. An AbortConversionMessage sets _aborted and kills the running
 * encoder, both under _abortLock, which the worker shares.
 */
using GalaSoft.MvvmLight;
using Ovik.Model;
using Ovik.Properties;
using Ovik.Messaging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Ovik.ViewModel
{
    public class ConvertViewModel : ViewModelBase
    {
        #region Private Members

        /// <summary>
        /// The running encoder, or null between videos; the worker writes it and OnAbort reads it
        /// on the message thread, both under _abortLock.
        /// </summary>
        private Process _process = null;
        private readonly object _abortLock = new object();
        /// <summary>
        /// Set by OnAbort and reset only by OnConvertVideos, so once it is set it stops the rest of
        /// the current batch.
        /// </summary>
        private bool _aborted;

        private string _output = null;
        private string _outputSize = null;
        private Visibility _outputVisibility;
        private string _outputButtonText = "Hide Output Details";
        private string _conversionStatus = "";
        private int _progress;
        #endregion
        #region Constructor
        public ConvertViewModel()
        {
            // The bar shows 10 until a batch starts; the first video then sets it to 0.
            Progress = 10;
            // MainViewModel sends ConvertVideosMessage on reaching the last view, and
            // AbortConversionMessage when Next is pressed there as Cancel.
            Messenger.Default.Register<ConvertVideosMessage>(this, OnConvertVideos);
            Messenger.Default.Register<AbortConversionMessage>(this, OnAbort);
            ShowOutput = new RelayCommand(OnShowOutput);
        }
        #endregion

        private void OnShowOutput()
        {
            if (OutputVisibility == Visibility.Collapsed)
            {
                OutputVisibility = Visibility.Visible;
                OutputButtonText = "Hide Output Details";
            }
            else
            {
                OutputVisibility = Visibility.Collapsed;
                OutputButtonText = "Show Output Details";
            }
        }

        public int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                if (_progress != value)
                {
                    _progress = value;
                    RaisePropertyChanged("Progress");
                }
            }
        }

        public RelayCommand ShowOutput { get; private set; }

        /// <summary>
        /// Ends the batch: no further video is started, and the running process is killed if it
        /// is still running.
        /// </summary>
        private void OnAbort(AbortConversionMessage message)
        {
            lock (_abortLock)
            {
                _aborted = true;

                // Between videos no encoder exists, so setting the flag alone makes the worker
                // break at its next check.
                if (_process == null)
                    return;

                if (_process.HasExited)
                    return;

                // Killing ends WaitForExit on the worker, which then moves on to the next video
                // and breaks at the flag.
                _process.Kill();
            }
        }

        public void ConvertVideos(object input)
        {
            // The parameter is object because QueueUserWorkItem passes its state that way;
            // OnConvertVideos hands in the message's list.
            List<VideoItem> videos = input as List<VideoItem>;

            // Each encoder runs to its end before the next one starts, until Cancel ends the batch.
            for (int i = 0; i < videos.Count; i ++)
            {
                // i counts from 0: with 4 videos, i = 2 shows Processing 3 of 4 and sets Progress
                // to 2 * 100 / 4 = 50.
                ConversionStatus = "Processing " + (i + 1) + " of " + videos.Count + " videos.";
                // The bar shows the share of the batch done, so one finished video doesn't fill it.
                Progress = i * 100 / videos.Count;

                VideoItem item = videos[i];

                // Create a new process.
                ProcessStartInfo info = new ProcessStartInfo("ffmpeg.exe");

                var originalFilePath = item.Path;

                // Extract filename without extension.
                var filename = Path.GetFileNameWithoutExtension(originalFilePath);
                // Dump path with filename.
                var path = Path.GetDirectoryName(originalFilePath);

                // The output sits beside the source with only the extension swapped, so
                // videos\clip.mp4 becomes videos\clip.webm.
                var outputFile = Path.Combine(path, filename + ".webm");

                // A WebM source would be its own output and lost to -y, so it is skipped.
                if (string.Equals(originalFilePath, outputFile, StringComparison.OrdinalIgnoreCase))
                {
                    Output += originalFilePath + " is already WebM and was skipped." + Environment.NewLine;
                    continue;
                }

                // -y lets the encoder overwrite an existing output without asking, and the quotes
                // keep paths with spaces as one argument each.
                info.Arguments = String.Format("-i \"{0}\" -y -threads 4 \"{1}\"",originalFilePath, outputFile);
                // Shell execution is turned off because standard error can only be redirected that
                // way, and the encoder writes its log there.
                info.UseShellExecute = false;
                info.ErrorDialog = false;
                info.CreateNoWindow = true;
                info.RedirectStandardError = true;
                
                try
                {
                    // Starting under the lock keeps Cancel from missing an encoder that is starting.
                    lock (_abortLock)
                    {
                        // A break here still runs finally, which finds _process already null from
                        // the previous video.
                        if (_aborted)
                            break;

                        _process = new Process();
                        _process.EnableRaisingEvents = true;
                        _process.StartInfo = info;
                        _process.ErrorDataReceived += process_ErrorDataReceived;
                        _process.Start();
                    }
                    // Asynchronous reading starts after Start and raises ErrorDataReceived for
                    // each line while WaitForExit holds the worker, so encoders run strictly one
                    // after another.
                    _process.BeginErrorReadLine();
                    _process.WaitForExit();
                }
                catch (Exception ex)
                {
                    // A failed start is shown in the status, and the loop moves on to the next video.
                    Console.WriteLine(ex.Message);
                    ConversionStatus = "Failed: " + ex.Message;
                }
                finally
                {
                    // The encoder is released once it has ended, and Cancel then finds none to kill.
                    lock (_abortLock)
                    {
                        if (_process != null)
                            _process.Dispose();
                        _process = null;
                    }
                }
            }
        }

        /// <summary>
        /// Arrives on the UI thread; the batch runs on a worker thread.
        /// </summary>
        private void OnConvertVideos(ConvertVideosMessage message)
        {
            // Reset before queueing so a Cancel in an earlier batch doesn't stop this one; the
            // options in the message are not passed on.
            _aborted = false;
            ThreadPool.QueueUserWorkItem(ConvertVideos, message.Videos);
        }

        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            ParseOutput(e.Data);
            // Every line is kept and nothing in this class clears Output, so the log grows across
            // videos and batches.
            Output += e.Data + Environment.NewLine;
        }

        private void ParseOutput(string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return;
            }

            // A line starting with video: is taken as this video's end, so the bar reads 100 until
            // the next video sets its share.
            if (line.StartsWith("video:"))
            {
                ConversionStatus = "Completed.";
                Progress = 100;
            }

            if (line.StartsWith("frame="))
            {
                // The size is the text between size= and time=: for frame= 50 fps=25 size= 512kB
                // time=00:00:02.00 it is " 512kB ", which is trimmed to 512kB.
                int start = line.IndexOf("size=");
                string size = line.Substring(start + 5, line.IndexOf("time=") - start - 5);
                OutputSize = size.Trim();
            }
        }

        public string Output 
        { 
            get
            {
                return _output;
            }
            set 
            {
                if (_output != value)
                {
                    _output = value;
                    RaisePropertyChanged("Output");
                }
            }
        }

        public string OutputSize
        {
            get
            {
                return _outputSize;
            }
            set
            {
                if (_outputSize != value)
                {
                    _outputSize = value;
                    RaisePropertyChanged("OutputSize");
                }
            }
        }

        public string OutputButtonText
        {
            get
            {
                return _outputButtonText;
            }
            set
            {
                if (_outputButtonText != value)
                {
                    _outputButtonText = value;
                    RaisePropertyChanged("OutputButtonText");
                }
            }
        }

        public Visibility OutputVisibility
        {
            get
            {
                return _outputVisibility;
            }
            set
            {
                if (_outputVisibility != value)
                {
                    _outputVisibility = value;
                    RaisePropertyChanged("OutputVisibility");
                }
            }
        }

        public string ConversionStatus
        {
            get
            {
                return _conversionStatus;
            }
            set
            {
                if (_conversionStatus != value)
                {
                    _conversionStatus = value;
                    RaisePropertyChanged("ConversionStatus");
                }
            }
        }
    }
}
