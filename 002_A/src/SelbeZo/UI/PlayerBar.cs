/*
 * Drives playback and frame-accurate seeking of one media item, picked by index from DataSource,
 * through a time picker and a track bar. The picker's Time is the position that is shown, and the
 * track bar mirrors it in minutes for daily timelines or in seconds otherwise. While playing, a 40
 * ms timer works out each position from the wall clock and seeks the Player. While paused, user
 * edits are snapped to frames and seek directly. MainForm.Instancia.IsPlaying is the shared flag
 * that the handlers check. ConfigureRange must set the picker bounds before RefreshPosition clamps
 * to them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinMaskedEdit;
using SelbeZo.Controls;
using Selbezo.I18N;
using SelbeZo;
using SelbeZo.Data;
using SelbeZo.UI.Dialogs;
using Timer=System.Windows.Forms.Timer;
using Application=System.Windows.Forms.Application;

namespace SelbeZo.UI {
  public partial class PlayerBar : UserControl, ILocalizable {
    /// <summary>
    /// Data source index of the media this bar controls; every DataSource and Player call here uses
    /// it.
    /// </summary>
    private int index;

    private bool loop;
    private DateTime lastFrameRateTime;
    private int frameCount;
    private string originalTitle;
    /// <summary>
    /// Set only when an external pause request stops a running timer, so that a later resume
    /// request restarts only playback this bar had interrupted.
    /// </summary>
    private bool resumeAfterPause;

    /// <summary>
    /// Anchors written by Play: each tick derives the position from these rather than adding to the
    /// last one, so a late tick does not shift later positions.
    /// </summary>
    private TimeSpan startPosition;
    private TimeSpan startTimeOfDay;

    /// <summary>
    /// Track bar unit: false means whole minutes (daily timeline), true means whole seconds; set by
    /// ConfigureRange.
    /// </summary>
    private bool useSeconds;
    private IContainer components;

    private TrackBarEx trackBar;
    private TimeSpanPicker24h timePicker;
    private UltraButton buttonStart;
    private UltraButton buttonBackward;
    private UltraButton buttonRecord;
    private UltraButton buttonPlay;
    private UltraButton buttonStop;
    private UltraButton buttonPlayPause;
    private UltraButton buttonForward;
    private UltraButton buttonEnd;

    // Los consejos de las herramientas del control.
    private ToolTip toolTip;

    private Timer timer;

    /// <summary>
    /// Constructor de la clase.
    /// </summary>
    public PlayerBar() {
      
      this.InitializeComponent();

      timer.Interval = 40; // 25 pasos × segundo
      
      timer.Tick += new EventHandler(this.timer_Tick);

      // Subscriptions to the application singletons are made only at run time, not in the
      // designer.
      if (!Helpers.IsDesignTime()) {
        Player.Instance.NodeRefreshed += new EventHandler<RefreshNodeEventArgs>(Player_NodeRefreshed);
        DataSource.Instance.Changed += new EventHandler(this.DataSource_Changed);
        Preferences.Instance.Changed += new EventHandler<PreferencesChangedEventArgs>(Preferences_Changed);
        Player.Instance.PauseRequested += new EventHandler<EventArgs>(Player_PauseRequested);
        Player.Instance.ResumeRequested += new EventHandler<EventArgs>(Player_ResumeRequested);
      }
      
      timePicker.Enter += Helpers.SelectAll;
      timePicker.Click += Helpers.SelectAll;

      this.BuildTexts();
      this.UpdateRecordButton();
    } // Constructor de la clase.


    /// <summary>
    /// Pairs with Player_PauseRequested: resumes only if that handler paused a running timer, and
    /// clears the flag so one pause yields at most one resume.
    /// </summary>
    private void Player_ResumeRequested(object sender, EventArgs e) {
      if (resumeAfterPause) {
        resumeAfterPause = false;
        this.Play();
      }
    }

    private void Player_PauseRequested(object sender, EventArgs e) {
      if (timer.Enabled) {
        resumeAfterPause = true;
        this.PausePlayback();
      }
    }

    /// <summary>
    /// Construye los textos de los controles.
    /// </summary>
    private void BuildTexts() {
      toolTip.SetToolTip(buttonStart, Lenguaje.Instancia(414135));
      toolTip.SetToolTip(buttonBackward, Lenguaje.Instancia(414172));
      toolTip.SetToolTip(buttonRecord, Lenguaje.Instancia(414207));
      toolTip.SetToolTip(buttonPlay, Lenguaje.Instancia(414246));
      toolTip.SetToolTip(buttonStop, Lenguaje.Instancia(414281));
      toolTip.SetToolTip(buttonPlayPause, Lenguaje.Instancia(414316));
      toolTip.SetToolTip(buttonForward, Lenguaje.Instancia(414353));
      toolTip.SetToolTip(buttonEnd, Lenguaje.Instancia(414388));
    } // Construye los textos de los controles.

    /// <summary>
    /// Only the timer and IsPlaying change here; Player itself is not told to stop. timer.Enabled
    /// is the play state read by TogglePlay and by the pause request handler.
    /// </summary>
    private void PausePlayback() {
      MainForm.Instancia.IsPlaying = false;
      timer.Stop();
    }
    
    /// <summary>
    /// The timer and IsPlaying are set before Player.Instance.Start runs.
    /// </summary>
    private void StartPlayback() {
      timer.Start();
      MainForm.Instancia.IsPlaying = true;
      Player.Instance.Start();
    }

    private void Preferences_Changed(object sender, PreferencesChangedEventArgs e) {
      if (e.Kind == PreferenceKind.Recording) {
        UpdateRecordButton();
      }
    }

    /// <summary>
    /// Enables the button unconditionally; it runs at construction and on every recording
    /// preference change.
    /// </summary>
    private void UpdateRecordButton() {
      buttonRecord.Enabled = true;
    }

    public bool Loop {
      get {
        return loop;
      }
      set {
        loop = value;
      }
    }

    /// <summary>
    /// Order matters: pause first, then set the picker range for the new media, then clamp and show
    /// its position within that range.
    /// </summary>
    public void Open(int index) {
      this.index = index;
      this.PausePlayback();
      this.ConfigureRange();
      this.RefreshPosition();
    }

    /// <summary>
    /// Only the index and the timer change; range and position keep their last values until
    /// ConfigureRange or RefreshPosition runs.
    /// </summary>
    public void Reset() {
      index = 0;
      this.PausePlayback();
    }

    /// <summary>
    /// When no media exists at index, the picker and track bar are left unchanged.
    /// </summary>
    private void RefreshPosition() {
      MediaItem media = DataSource.Instance.GetMedia(index);
      if (media != null) {
        // The media position is clamped to the picker range before it is shown.
        TimeSpan time = media.Position;
        if (time < timePicker.MinTime) {
          time = timePicker.MinTime;
        } else if (time > timePicker.MaxTime) {
          time = timePicker.MaxTime;
        }
        timePicker.Time = time;
        this.UpdateTrackBar();
      }
    }

    /// <summary>
    /// Converts the picker time to track bar units by truncation, then clamps, because the picker
    /// and track bar ranges are set separately. Example: 01:30:45 gives 90 in minute mode and 5445
    /// in second mode.
    /// </summary>
    private void UpdateTrackBar() {
      TimeSpan time = timePicker.Time;
      int value;
      if (useSeconds) {
        value = (int)time.TotalSeconds;
      }
      else {
        value = (int)time.TotalMinutes;
      }

      if (value < trackBar.Minimum) {
        value = trackBar.Minimum;
      } else if (value > trackBar.Maximum) {
        value = trackBar.Maximum;
      }
      trackBar.Value = value;
    }

    /// <summary>
    /// Converts the bar value back to a time. Out-of-range values snap to the picker bound and
    /// resync the bar. While paused with frame snapping, the result moves to a frame boundary.
    /// </summary>
    private void trackBar_Scroll(object sender, EventArgs e) {
      TimeSpan m;
      if (useSeconds) {
        m = TimeSpan.FromSeconds(trackBar.Value);
      }
      else {
        m = TimeSpan.FromMinutes(trackBar.Value);
      }

      if (m > timePicker.MaxTime) {
        timePicker.Time = timePicker.MaxTime;
        this.UpdateTrackBar();
        return;
      }
      if (m < timePicker.MinTime) {
        timePicker.Time = timePicker.MinTime;
        this.UpdateTrackBar();
        return;
      }

      MediaItem media = DataSource.Instance.GetMedia(index);
      // Si el paso es de número entero de fotogramas, y queremos forzar a que el cambio de valor sea un número entero de fotogramas:
      if (media != null && media.Info.SnapToFrames) {
        if (!MainForm.Instancia.IsPlaying) {
          TimeSpan frame = media.Info.FrameDuration;
          // Integer division truncates, giving the frame at or before m, counted from the media
          // start.
          long frames = (m.Ticks - media.Info.Start.Ticks) / frame.Ticks;

          long difference = media.Position.Ticks - m.Ticks;
          // Within one frame of the current position, the choice of frame depends on direction.
          // Example: 40 ms frames, Start 0, m 1.030 s gives 25 frames; with the position at 1.000
          // s the difference is -0.030 s, more than half a frame, so frames becomes 26 and m
          // becomes 1.040 s.
          if (Math.Abs(difference) < frame.Ticks) {
            if (difference < 0) {
              if (Math.Abs(difference) > frame.Ticks / 2) {
                frames++;
              }
            }
            // A position ahead of m by less than half a frame also moves to the next frame.
            if (difference > 0) { // El dato está atrasado.
              if (Math.Abs(difference) < frame.Ticks / 2) {
                frames++;
              }
            }
          }

          m = TimeSpan.FromTicks(media.Info.Start.Ticks + frames * frame.Ticks);
        }
      }

      timePicker.Time = m;
      this.UpdateTrackBar();
    }

    /// <summary>
    /// Handles every picker value change. Only the lower bound is enforced here. When paused with
    /// snapping, a value just past the current position rounds up to the next frame, so small
    /// forward edits still advance.
    /// </summary>
    private void timePicker_ValueChanged(object sender, EventArgs e) {
      MediaItem media = DataSource.Instance.GetMedia(index);
      TimeSpan time = timePicker.Time;
      if (timePicker.Time <= timePicker.MinTime) {
        timePicker.Time = timePicker.MinTime;
        time = timePicker.MinTime;
      }

      if (media != null) {
        if (media.Info.SnapToFrames && !MainForm.Instancia.IsPlaying) {
          TimeSpan frame = media.Info.FrameDuration;
          long frames = (time.Ticks - media.Info.Start.Ticks) / frame.Ticks;

          long difference = media.Position.Ticks - time.Ticks;
          if (Math.Abs(difference) < frame.Ticks) {
            // Example: 40 ms frames, position 1.000 s, typed 1.010 s: truncation gives 25 frames,
            // the difference is -0.010 s, so frames becomes 26 and the time becomes 1.040 s.
            if (difference < 0) { // El dato está atrasado.
              frames++;
            }
          }
        
          time = TimeSpan.FromTicks(media.Info.Start.Ticks + frames * frame.Ticks);
        }
        else {
          // Without snapping, or while playing, the picker value is used as it is.
          time = timePicker.Time;
        }
      }

      // During playback timer_Tick does the seeking, so edits here seek only while paused.
      if (!MainForm.Instancia.IsPlaying) {
        Player.Instance.Seek(index, time);
      }

      // Writes the snapped time back so that the picker and the bar show the frame that was
      // sought.
      timePicker.Time = time;
      this.UpdateTrackBar();
    }

    /// <summary>
    /// Refresh events for other nodes are ignored.
    /// </summary>
    private void Player_NodeRefreshed(object sender, RefreshNodeEventArgs e) {
      if (e.ObjectIndex == index) {
        this.RefreshPosition();
      }
    }

    /// <summary>
    /// Any data change reapplies the range and then the position, since either may depend on the
    /// media's new bounds.
    /// </summary>
    private void DataSource_Changed(object sender, EventArgs e) {
      this.ConfigureRange();
      this.RefreshPosition();
    }

    /// <summary>
    /// Configura el control para que establezca el intervalo de
    /// instantes de tiempo que se pueden establecer.
    /// Se adapta a la duración del vídeo o audio que está abierto.
    /// </summary>
    private void ConfigureRange() {
      // The room found as an ancestor of index supplies the timeline mode and bounds; it is
      // dereferenced only when media exists.
      MediaItem media = DataSource.Instance.GetMedia(index);
      Node room = DataSource.Instance.GetNode(DataSource.Instance.FindAncestor(index, NodeType.Room));
      if (media != null) {
        if (room.Timeline.Mode == TimelineMode.Daily) {
          // A full-day item spans the whole day in minutes, 0 to 1440; otherwise the bar covers
          // the room timeline's start and end minutes.
          if (media.Info.IsFullDay) {
            trackBar.Minimum = 0;
            trackBar.Maximum = 1440;
          }
          else {
            // Raising Maximum first keeps the new Minimum from exceeding the old Maximum while the
            // two are assigned one at a time.
            trackBar.Maximum = int.MaxValue;
            trackBar.Minimum = (int)room.Timeline.Start.TotalMinutes;
            trackBar.Maximum = (int)room.Timeline.End.TotalMinutes;
          }
          // Minute mode uses a 40 px picker; second mode widens it to 55 px, and the bar loses the
          // same 15 px.
          timePicker.Left = this.Width - 43;
          timePicker.Width = 40;
          trackBar.Width = this.Width - 231;
          useSeconds = false;
        }
        else {
          trackBar.Minimum = 0;
          trackBar.Maximum = (int)room.Timeline.Duration.TotalSeconds;
          timePicker.Left = this.Width - 58;
          timePicker.Width = 55;
          trackBar.Width = this.Width - 246;
          useSeconds = true;
        }

        timePicker.MinTime = media.Info.Start;
        // If End is not after Start, the picker range is widened to one second, so MaxTime stays
        // above MinTime.
        if (media.Info.End > media.Info.Start) {
          timePicker.MaxTime = media.Info.End;
        }
        else {
          timePicker.MaxTime = timePicker.MinTime + TimeSpan.FromSeconds(1);
        }
        
        // The selection marks the media span on the bar, in the same unit as its value.
        if (useSeconds) {
          trackBar.SetSelection((int)media.Info.Start.TotalSeconds, (int)media.Info.End.TotalSeconds);
          return;
        }
        trackBar.SetSelection((int)media.Info.Start.TotalMinutes, (int)media.Info.End.TotalMinutes);
      }
    } // private void ConfigureRange.

    /// <summary>
    /// Establece el instante de tiempo en el que empezó el fragmento en edición.
    /// </summary>
    public void GoToStart() {
      this.PausePlayback();
      timePicker.Time = timePicker.MinTime;
    } // Establece el instante de tiempo en el que empezó el fragmento en edición.

    /// <summary>
    /// Establece el instante de tiempo en el que acabó el fragmento en edición.
    /// </summary>
    public void GoToEnd() {
      this.PausePlayback();
      timePicker.Time = timePicker.MaxTime;
    } // Establece el instante de tiempo en el que acabó el fragmento que se edita actualmente.

    /// <summary>
    /// Retrasa unas milésimas de segundo.
    /// </summary>
    public void StepBackward() {
      // Player supplies the neighbouring frame time, and the result is clamped to the picker range
      // before it is shown.
      TimeSpan m = Player.Instance.PreviousFrame(index, timePicker.Time);
      if (m < timePicker.MinTime) {
        m = timePicker.MinTime;
      } else if (m > timePicker.MaxTime) {
        m = timePicker.MaxTime;
      }
      timePicker.Time = m;
    } // Retrasa unas milésimas de segundo.

    /// <summary>
    /// Adelanta unas milésimas de segundo.
    /// </summary>
    public void StepForward() {
      TimeSpan m = Player.Instance.NextFrame(index, timePicker.Time);
      if (m < timePicker.MinTime) {
        m = timePicker.MinTime;
      } else if (m > timePicker.MaxTime) {
        m = timePicker.MaxTime;
      }
      timePicker.Time = m;
    } // Adelanta unas milésimas de segundo.

    /// <summary>
    /// Retrasa un segundo.
    /// </summary>
    public void SecondBackward() {
      TimeSpan m = Player.Instance.PreviousSecond(index, timePicker.Time);
      if (m < timePicker.MinTime) {
        m = timePicker.MinTime;
      } else if (m > timePicker.MaxTime) {
        m = timePicker.MaxTime;
      }
      timePicker.Time = m;
    } // Retrasa un segundo.
    
    /// <summary>
    /// Adelanta un segundo.
    /// </summary>
    public void SecondForward() {
      TimeSpan m = Player.Instance.NextSecond(index, timePicker.Time);
      if (m < timePicker.MinTime) {
        m = timePicker.MinTime;
      } else if (m > timePicker.MaxTime) {
        m = timePicker.MaxTime;
      }
      timePicker.Time = m;
    } // Adelanta un segundo.

    /// <summary>
    /// Función de respuesta para el botón de ir al comienzo.
    /// </summary>
    private void buttonStart_Click(object sender, EventArgs e) {
      this.GoToStart();
    }

    /// <summary>
    /// Función de respuesta para el botón de ir al final.
    /// </summary>
    private void buttonEnd_Click(object sender, EventArgs e) {
      this.GoToEnd();
    }

    /// <summary>
    /// Función de respuesta para el botón de explorar hacia atrás.
    /// </summary>
    private void buttonBackward_Click(object sender, EventArgs e) {
      // Only Ctrl by itself selects one-second steps; any other modifier mix falls through to a
      // frame step.
      if (ModifierKeys == Keys.Control) {
        this.SecondBackward();
        return;
      }
      this.StepBackward();
    }

    /// <summary>
    /// Función de respuesta para el botón de explorar hacia adelante.
    /// </summary>
    private void buttonForward_Click(object sender, EventArgs e) {
      if (ModifierKeys == Keys.Control) {
        this.SecondForward();
        return;
      }
      this.StepForward();
    }
    
    /// <summary>
    /// Alterna entre reproducir y pausar.
    /// </summary>
    public void TogglePlay() {
      if (timer.Enabled) {
        this.PausePlayback();
        return;
      }
      this.Play();
    }

    /// <summary>
    /// Detiene la reproducción y posiciona el instante de
    /// tiempo en el comienzo del objeto multimedia.
    /// </summary>
    public void Stop() {
      // Same as GoToStart: pause and return to MinTime.
      this.PausePlayback();
      timePicker.Time = timePicker.MinTime;
    }

    /// <summary>
    /// Inicia la reproducción de vídeo.
    /// </summary>
    public void Play() {
      // Captures the anchors used by timer_Tick and restarts the frame-rate window before the
      // timer starts.
      startTimeOfDay = DateTime.Now.TimeOfDay;
      startPosition = timePicker.Time;
      lastFrameRateTime = DateTime.Now;
      frameCount = 0;

      this.StartPlayback();
    } // Inicia la reproducción de vídeo.

    private void buttonPlay_Click(object sender, EventArgs e) {
      // Ignored while already playing, so the anchors are not reset mid-play.
      if (!MainForm.Instancia.IsPlaying) {
        this.Play();
      }
    } // Respuesta a solicitudes de reproducir vídeo.

    private void buttonStop_Click(object sender, EventArgs e) {
      this.Stop();
    }
    
    private void buttonPlayPause_Click(object sender, EventArgs e) {
      this.TogglePlay();
    }

    private void timer_Tick(object sender, EventArgs e) {
      MediaItem media = DataSource.Instance.GetMedia(index);
      if (media != null) {
        // The position scales wall time by span over playback duration. Example: span 60000 ms,
        // playback 30000 ms, elapsed 1000 ms gives an advance of 2000 ms.
        double elapsed = (DateTime.Now.TimeOfDay - startTimeOfDay).TotalMilliseconds;
        double playbackLength = media.Info.PlaybackDuration.TotalMilliseconds;
        double span = media.Info.End.Subtract(media.Info.Start).TotalMilliseconds;
        double advance = span * elapsed / playbackLength;
        // A zero playback duration yields NaN or infinity; using the full span instead sends the
        // position to the end.
        if (double.IsNaN(advance) || double.IsInfinity(advance)) {
          advance = span;
        }

        TimeSpan time = TimeSpan.FromMilliseconds(startPosition.TotalMilliseconds + advance);
        // Past the end, loop mode re-anchors at MinTime and keeps the timer running; otherwise
        // playback pauses and returns to the start.
        if (time > timePicker.MaxTime) {
          if (loop) {
            timePicker.Time = timePicker.MinTime;
            startTimeOfDay = DateTime.Now.TimeOfDay;
            startPosition = timePicker.MinTime;
            return;
          }
          this.PausePlayback();
          timePicker.Time = timePicker.MinTime;
          return;
        }
        if (time < timePicker.MinTime) {
          time = timePicker.MinTime;
        }

        // Each tick seeks the Player directly; the picker itself is not written here.
        Player.Instance.Seek(index, time);
        frameCount++;

        DateTime now = DateTime.Now;
        TimeSpan sinceLast = now - lastFrameRateTime;
        // Seconds is the whole-second part of the interval, so the count of ticks that sought is
        // reported about once per second.
        if (sinceLast.Seconds >= 1) {
          // The title is captured once, so the fps suffix replaces the last one instead of
          // stacking.
          if (originalTitle == null) {
            originalTitle = this.ParentForm.Text;
          }
          if (Preferences.Instance.Current.ShowFrameRate) {
            this.ParentForm.Text = string.Format("{0} - {1} fps", originalTitle, frameCount);
          }
          lastFrameRateTime = now;
          frameCount = 0;
        }
      }
    }

    /// <summary>
    /// Función de respuesta para el botón de grabar.
    /// </summary>
    private void buttonRecord_Click(object sender, EventArgs e) {
      this.Record();
    }

    /// <summary>
    /// Abre el diálogo de grabación en el instante actual.
    /// </summary>
    public void Record() {
      
      // Playback is paused, and IsPlaying reads true while the modal dialog is open, so the picker
      // and bar handlers skip snapping and seeking meanwhile. Afterwards it is cleared, and
      // playback is not resumed.
      if (DataSource.Instance.GetMedia(index) != null) {
        this.PausePlayback();
        MainForm.Instancia.IsPlaying = true;

        RecordForm m = new RecordForm(index, timePicker.Time);
        m.ShowDialog(MainForm.Instancia);

        MainForm.Instancia.IsPlaying = false;
      }
    }


    /// <summary>
    /// Tooltips are rebuilt in the current language with layout suspended.
    /// </summary>
    public void OnChangeLanguage() {
      this.SuspendLayout();
      this.BuildTexts();
      this.ResumeLayout();
    }

    /// <summary>
    /// Libera los recursos de la aplicación.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    } // Libera los recursos de la aplicación.
		
    /// <summary>
    /// Designer setup: each button gets normal, hot and pressed images and its click handler. The
    /// picker starts at 00:00:00 to 23:59:59.999 and the bar at 0 to 1440, until ConfigureRange
    /// replaces these.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayerBar));
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
      buttonStart = new Infragistics.Win.Misc.UltraButton();
      buttonBackward = new Infragistics.Win.Misc.UltraButton();
      buttonRecord = new Infragistics.Win.Misc.UltraButton();
      buttonPlay = new Infragistics.Win.Misc.UltraButton();
      buttonStop = new Infragistics.Win.Misc.UltraButton();
      buttonPlayPause = new Infragistics.Win.Misc.UltraButton();
      buttonForward = new Infragistics.Win.Misc.UltraButton();
      buttonEnd = new Infragistics.Win.Misc.UltraButton();
      toolTip = new System.Windows.Forms.ToolTip(components);
      timer = new System.Windows.Forms.Timer(components);
      timePicker = SelbeZo.Controls.TimeSpanPicker24h.Create();
      trackBar = SelbeZo.Controls.TrackBarEx.Create();
      ((System.ComponentModel.ISupportInitialize)(trackBar)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonStart
      // 
      appearance1.ImageBackground = IconResources.StartNormal;
      buttonStart.Appearance = appearance1;
      buttonStart.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance2.BorderColor = System.Drawing.Color.Transparent;
      appearance2.ImageBackground = IconResources.StartHot;
      buttonStart.HotTrackAppearance = appearance2;
      resources.ApplyResources(buttonStart, "buttonStart");
      buttonStart.Name = "buttonStart";
      appearance3.BorderColor = System.Drawing.Color.Transparent;
      appearance3.ImageBackground = IconResources.StartPressed;
      buttonStart.PressedAppearance = appearance3;
      buttonStart.ShowFocusRect = false;
      buttonStart.ShowOutline = false;
      buttonStart.UseAppStyling = false;
      buttonStart.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
      // 
      // buttonBackward
      // 
      appearance4.ImageBackground = IconResources.BackwardNormal;
      buttonBackward.Appearance = appearance4;
      buttonBackward.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance5.BorderColor = System.Drawing.Color.Transparent;
      appearance5.ImageBackground = IconResources.BackwardHot;
      buttonBackward.HotTrackAppearance = appearance5;
      resources.ApplyResources(buttonBackward, "buttonBackward");
      buttonBackward.Name = "buttonBackward";
      appearance6.BorderColor = System.Drawing.Color.Transparent;
      appearance6.ImageBackground = IconResources.BackwardPressed;
      buttonBackward.PressedAppearance = appearance6;
      buttonBackward.ShowFocusRect = false;
      buttonBackward.ShowOutline = false;
      buttonBackward.UseAppStyling = false;
      buttonBackward.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonBackward.Click += new System.EventHandler(this.buttonBackward_Click);
      // 
      // buttonRecord
      // 
      appearance7.ImageBackground = IconResources.RecordNormal;
      buttonRecord.Appearance = appearance7;
      buttonRecord.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance8.BorderColor = System.Drawing.Color.Transparent;
      appearance8.ImageBackground = IconResources.RecordHot;
      buttonRecord.HotTrackAppearance = appearance8;
      resources.ApplyResources(buttonRecord, "buttonRecord");
      buttonRecord.Name = "buttonRecord";
      appearance9.BorderColor = System.Drawing.Color.Transparent;
      appearance9.ImageBackground = IconResources.RecordPressed;
      buttonRecord.PressedAppearance = appearance9;
      buttonRecord.ShowFocusRect = false;
      buttonRecord.ShowOutline = false;
      buttonRecord.UseAppStyling = false;
      buttonRecord.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
      // 
      // buttonPlay
      // 
      appearance10.ImageBackground = IconResources.PlayNormal;
      buttonPlay.Appearance = appearance10;
      buttonPlay.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance11.BorderColor = System.Drawing.Color.Transparent;
      appearance11.ImageBackground = IconResources.PlayHot;
      buttonPlay.HotTrackAppearance = appearance11;
      resources.ApplyResources(buttonPlay, "buttonPlay");
      buttonPlay.Name = "buttonPlay";
      appearance12.BorderColor = System.Drawing.Color.Transparent;
      appearance12.ImageBackground = IconResources.PlayPressed;
      buttonPlay.PressedAppearance = appearance12;
      buttonPlay.ShowFocusRect = false;
      buttonPlay.ShowOutline = false;
      buttonPlay.UseAppStyling = false;
      buttonPlay.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
      // 
      // buttonStop
      // 
      appearance13.ImageBackground = IconResources.StopNormal;
      buttonStop.Appearance = appearance13;
      buttonStop.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance14.BorderColor = System.Drawing.Color.Transparent;
      appearance14.ImageBackground = IconResources.StopHot;
      buttonStop.HotTrackAppearance = appearance14;
      resources.ApplyResources(buttonStop, "buttonStop");
      buttonStop.Name = "buttonStop";
      appearance15.BorderColor = System.Drawing.Color.Transparent;
      appearance15.ImageBackground = IconResources.StopPressed;
      buttonStop.PressedAppearance = appearance15;
      buttonStop.ShowFocusRect = false;
      buttonStop.ShowOutline = false;
      buttonStop.UseAppStyling = false;
      buttonStop.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
      // 
      // buttonPlayPause
      // 
      appearance16.ImageBackground = IconResources.PauseNormal;
      buttonPlayPause.Appearance = appearance16;
      buttonPlayPause.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance17.BorderColor = System.Drawing.Color.Transparent;
      appearance17.ImageBackground = IconResources.PauseHot;
      buttonPlayPause.HotTrackAppearance = appearance17;
      resources.ApplyResources(buttonPlayPause, "buttonPlayPause");
      buttonPlayPause.Name = "buttonPlayPause";
      appearance18.BorderColor = System.Drawing.Color.Transparent;
      appearance18.ImageBackground = IconResources.PausePressed;
      buttonPlayPause.PressedAppearance = appearance18;
      buttonPlayPause.ShowFocusRect = false;
      buttonPlayPause.ShowOutline = false;
      buttonPlayPause.UseAppStyling = false;
      buttonPlayPause.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonPlayPause.Click += new System.EventHandler(this.buttonPlayPause_Click);
      // 
      // buttonForward
      // 
      appearance19.ImageBackground = IconResources.ForwardNormal;
      buttonForward.Appearance = appearance19;
      buttonForward.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance20.BorderColor = System.Drawing.Color.Transparent;
      appearance20.ImageBackground = IconResources.ForwardHot;
      buttonForward.HotTrackAppearance = appearance20;
      resources.ApplyResources(buttonForward, "buttonForward");
      buttonForward.Name = "buttonForward";
      appearance21.BorderColor = System.Drawing.Color.Transparent;
      appearance21.ImageBackground = IconResources.ForwardPressed;
      buttonForward.PressedAppearance = appearance21;
      buttonForward.ShowFocusRect = false;
      buttonForward.ShowOutline = false;
      buttonForward.UseAppStyling = false;
      buttonForward.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
      // 
      // buttonEnd
      // 
      appearance22.ImageBackground = IconResources.EndNormal;
      buttonEnd.Appearance = appearance22;
      buttonEnd.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
      appearance23.BorderColor = System.Drawing.Color.Transparent;
      appearance23.ImageBackground = IconResources.EndHot;
      buttonEnd.HotTrackAppearance = appearance23;
      resources.ApplyResources(buttonEnd, "buttonEnd");
      buttonEnd.Name = "buttonEnd";
      appearance24.BorderColor = System.Drawing.Color.Transparent;
      appearance24.ImageBackground = IconResources.EndPressed;
      buttonEnd.PressedAppearance = appearance24;
      buttonEnd.ShowFocusRect = false;
      buttonEnd.ShowOutline = false;
      buttonEnd.UseAppStyling = false;
      buttonEnd.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
      // 
      // timePicker
      // 
      resources.ApplyResources(timePicker, "timePicker");
      appearance25.BorderColor = System.Drawing.Color.Gray;
      timePicker.Appearance = appearance25;
      timePicker.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
      timePicker.InputMask = "nn:nn:nn.nnn";
      timePicker.MaxTime = System.TimeSpan.Parse("23:59:59.999");
      timePicker.MinTime = System.TimeSpan.Parse("00:00:00");
      timePicker.Name = "timePicker";
      timePicker.ShowMilliseconds = true;
      timePicker.PromptChar = ' ';
      timePicker.LocalTimeMode = SelbeZo.Controls.TimeSpanPicker24h.TimeMode.TotalSeconds;
      timePicker.Time = System.TimeSpan.Parse("00:00:00");
      timePicker.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      timePicker.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      timePicker.ValueChanged += new EventHandler(timePicker_ValueChanged);
      // 
      // trackBar
      // 
      resources.ApplyResources(trackBar, "trackBar");
      trackBar.SelectionColor = System.Drawing.Color.Empty;
      trackBar.LargeChange = 60;
      trackBar.Maximum = 1440;
      trackBar.Name = "trackBar";
      trackBar.ShowSelection = true;
      trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
      // 
      // PlayerBar
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.LightGray;
      this.Controls.Add(buttonEnd);
      this.Controls.Add(buttonForward);
      this.Controls.Add(buttonPlayPause);
      this.Controls.Add(buttonStop);
      this.Controls.Add(buttonPlay);
      this.Controls.Add(buttonRecord);
      this.Controls.Add(buttonBackward);
      this.Controls.Add(buttonStart);
      this.Controls.Add(timePicker);
      this.Controls.Add(trackBar);
      this.Name = "PlayerBar";
      ((System.ComponentModel.ISupportInitialize)(trackBar)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    } // InitializeComponent
  } // public class PlayerBar.
} // namespace SelbeZo.UI.
