/*
 * Runs the welcome and play screen of a matching game in which seven fish name pickers must be set
 * to the right names. The constructor hooks host resizing, starts a half-second timer that drives
 * random eye blinks, glances and rising bubbles, shuffles three clue rows and loops the background
 * music. Start begins a one-second game clock. Each tick adds a minute to _workTime, which
 * ShowTime writes to numericIndicator as minutes.seconds, unless _pause is set. btnCheck_Click
 * either lists the wrong names or shows the finishing time. The try-again and start-over handlers
 * clear that state and return to play or to the intro.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WhosWhoAtFishSchool
{
    public partial class Welcome : UserControl
    {
        /// <summary>
        /// Design size of the layout. Only the height feeds the scale in Content_Resized, and it is
        /// also the start height of the full-screen bubble bursts.
        /// </summary>
        private int _startingWidth = 724;
        private int _startingHeight = 768;
        /// <summary>
        /// _time and _workTime are reset and advanced together. Only _workTime is read back, by
        /// ShowTime, to drive the clock display.
        /// </summary>
        private DateTime _time;
        private DateTime _workTime;
        /// <summary>
        /// Seconds added to the two DateTime fields on each one-second game clock tick. At 60, each
        /// real second moves _workTime on by one minute, which ShowTime shows as one second.
        /// </summary>
        private int _timeMultiplier = 60;
        /// <summary>
        /// Set while the try-again or finished panel is up, so AddTime stops advancing the time.
        /// The game clock itself keeps ticking.
        /// </summary>
        private bool _pause;
        /// <summary>
        /// Opened once, when the control is built. Every new player that PlayMusic creates is given
        /// this same stream.
        /// </summary>
        readonly System.Windows.Resources.StreamResourceInfo _musicFile = Application.GetResourceStream(new Uri("sound/Hide-And-Seek__01m37s__April_2006__01.mp3", UriKind.Relative));
        private MediaElement _music;
        /// <summary>
        /// Built here but started only by Start. btnStartOver_Click stops it.
        /// </summary>
        private DispatcherTimer _gameClock = new DispatcherTimer();
        /// <summary>
        /// Used only for the sideways wobble in MakeBubble. Each_Tick and ScrambleClues each create
        /// their own Random.
        /// </summary>
        private Random _bubbleGenerator = new Random();

        /// <summary>
        /// Wires resizing, starts the animation timer and background storyboard, sets a random clue
        /// order and starts music. The game clock is only configured here; it waits for Start.
        /// </summary>
        public Welcome()
        {
            InitializeComponent();
            Application.Current.Host.Content.Resized += new EventHandler(this.Content_Resized);
            // setup and start update timer for bubbles & blinks
            DispatcherTimer eachSecond = new DispatcherTimer();
            // Fires every 500 ms, so Each_Tick runs twice a second and rolls a new random number
            // each time.
            eachSecond.Interval = new TimeSpan(0, 0, 0, 0, 500);
            eachSecond.Tick += new EventHandler(this.Each_Tick);
            eachSecond.Start();

            // One-second ticks. Together with _timeMultiplier, each tick adds one displayed
            // second.
            _gameClock.Interval = new TimeSpan(0, 0, 0, 1, 0);
            _gameClock.Tick += new EventHandler(GameClockTick);
            
            Storyboard_WaveMotion.Begin();
            ScrambleClues();

            PlayMusic();
        }

        /// <summary>
        /// Scales Canvas_Main evenly from its 724x768 design size to the host's current height,
        /// then centres it. The scale pivots on the top-left corner (CenterX/CenterY of 0), so only
        /// the left offset has to be set.
        /// </summary>
        private void Content_Resized(object sender, EventArgs e)
        {
            double h = Application.Current.Host.Content.ActualHeight;
            double w = Application.Current.Host.Content.ActualWidth;

            ScaleTransform transform = new ScaleTransform();
            transform.ScaleX = h / this._startingHeight;
            transform.ScaleY = h / this._startingHeight;
            transform.CenterX = 0;
            transform.CenterY = 0;
            this.Canvas_Main.RenderTransform = transform;
            // Half the host width minus half the scaled canvas width. For example, a 1920 by 1536
            // host gives a scale of 1536 / 768 = 2. A 724-wide canvas then becomes 1448 wide, and
            // left = 960 - 724 = 236. The offset goes on this control, not on Canvas_Main.
            double left = w / 2 - this.Canvas_Main.Width * transform.ScaleX / 2;
            this.SetValue(Canvas.LeftProperty, left);
        }

        /// <summary>
        /// Creates a new player, puts it on Canvas_Main and feeds it the cached resource stream.
        /// With AutoPlay set before SetSource, playback starts as soon as the source opens.
        /// MediaEnded loops the music by calling this method again.
        /// </summary>
        public void PlayMusic()
        {
            this._music = new MediaElement();
            this.Canvas_Main.Children.Add(this._music);
            this._music.AutoPlay = true;
            this._music.SetSource(this._musicFile.Stream);
            this._music.MediaEnded += new RoutedEventHandler(this.MediaEnded);
        }

        /// <summary>
        /// Restarts playback by removing the player that just ended and building a new one rather
        /// than rewinding it.
        /// </summary>
        private void MediaEnded(object sender, RoutedEventArgs e)
        {
            // The finished player is taken off the canvas first, so each loop leaves one player on
            // Canvas_Main instead of piling them up.
            this.Canvas_Main.Children.Remove(this._music);
            this.PlayMusic();
        }

        /// <summary>
        /// Order matters: AddTime may reset and advance _workTime, and ShowTime then shows the new
        /// value.
        /// </summary>
        public void GameClockTick(object sender, EventArgs e)
        {
            AddTime();
            ShowTime();
        }
        /// <summary>
        /// Encodes _workTime as minutes.seconds: the hour is the whole part and the minute is the
        /// hundredths. For example, 1:15 after 75 real seconds shows as 1.15, read as 1 minute 15
        /// seconds.
        /// </summary>
        private void ShowTime()
        {
            this.numericIndicator.Value = this._workTime.Hour + _workTime.Minute / 100.0;
        }
        /// <summary>
        /// Reads the displayed value, not _workTime, to decide whether to wrap, then advances both
        /// times by _timeMultiplier seconds unless paused.
        /// </summary>
        private void AddTime()
        {
            // The "0.00" format always gives a ".", so a whole minute such as 10 reads "10.00"
            // and under a minute such as 0.05 keeps minutes at "0".
            string time = this.numericIndicator.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            // Whole-number part of the display. It stays "0" when that part is zero.
            string minutes = "0";
            if (time.IndexOf(".") > -1 && time.Substring(0, time.IndexOf(".")).Replace(".", "") != "0")
            {
                minutes = time.Substring(0, time.IndexOf(".")).Replace(".", "");
            }
            // Two or more digits means the display has reached 10.00 or more. Both times then
            // restart from zero before this tick adds its minute. Trace: 9.59 shows 10.00 after
            // the next tick; the tick after that reads "10", resets, adds 60 s and shows 0.01.
            // While paused, the reset still happens but nothing is added.
            if (minutes.Length > 1)
            {
                this._time = new DateTime();
                this._workTime = new DateTime();
            }
            if (!_pause)
            {
                this._time = this._time.AddSeconds(this._timeMultiplier);
                this._workTime = this._workTime.AddSeconds(this._timeMultiplier);
            }
        }

        /// <summary>
        /// Runs every half second. It draws one number from 0 to 999 and starts every effect whose
        /// range holds it. Ranges overlap, so one draw can fire several effects. For example, 650
        /// starts the FinnyHappy, Scaly and MrsPhishSad blinks and a bottom bubble burst, turns
        /// Watcher4 to look right and turns Watcher6 to look right. A draw of 0 starts none of the
        /// blinks.
        /// </summary>
        public void Each_Tick(object sender, EventArgs e)
        {
            // A fresh generator is created on every tick, separate from _bubbleGenerator.
            Random generator = new Random();
            int randomNumber = generator.Next(1000);

            if (randomNumber > 0 && randomNumber <= 100)
            {
                Storyboard_SlimyRightEyeBlink1.Begin();
                Storyboard_SlimyRightEyeBlink2.Begin();
                Storyboard_SlimyLeftEyeBlink1.Begin();
                Storyboard_SlimyLeftEyeBlink2.Begin();
            }
            if (randomNumber > 100 && randomNumber <= 200)
            {
                Storyboard_GulperRightEyeBlink1.Begin();
                Storyboard_GulperRightEyeBlink2.Begin();
                Storyboard_GulperLeftEyeBlink1.Begin();
                Storyboard_GulperLeftEyeBlink2.Begin();
            }
            if (randomNumber > 200 && randomNumber <= 300)
            {
                Storyboard_SportRightEyeBlink1.Begin();
                Storyboard_SportRightEyeBlink2.Begin();
                Storyboard_SportLeftEyeBlink1.Begin();
                Storyboard_SportLeftEyeBlink2.Begin();
            }
            if (randomNumber > 300 && randomNumber <= 400)
            {
                Storyboard_GillyRightEyeBlink1.Begin();
                Storyboard_GillyRightEyeBlink2.Begin();
                Storyboard_GillyLeftEyeBlink1.Begin();
                Storyboard_GillyLeftEyeBlink2.Begin();
            }
            if (randomNumber > 400 && randomNumber <= 500)
            {
                Storyboard_FinnyRightEyeBlink1.Begin();
                Storyboard_FinnyRightEyeBlink2.Begin();
                Storyboard_FinnyLeftEyeBlink1.Begin();
                Storyboard_FinnyLeftEyeBlink2.Begin();
            }
            // This range overlaps the Scaly, MrsPhish and Blowfish ranges below, so the happy
            // Finny blink often runs at the same time as theirs.
            if (randomNumber > 600 && randomNumber <= 900)
            {
                Storyboard_FinnyHappyRightEyeBlink1.Begin();
                Storyboard_FinnyHappyRightEyeBlink2.Begin();
                Storyboard_FinnyHappyLeftEyeBlink1.Begin();
                Storyboard_FinnyHappyLeftEyeBlink2.Begin();
            }
            if (randomNumber > 500 && randomNumber <= 600)
            {
                Storyboard_BubblesRightEyeBlink1.Begin();
                Storyboard_BubblesRightEyeBlink2.Begin();
                Storyboard_BubblesLeftEyeBlink1.Begin();
                Storyboard_BubblesLeftEyeBlink2.Begin();
            }
            if (randomNumber > 600 && randomNumber <= 700)
            {
                Storyboard_ScalyRightEyeBlink1.Begin();
                Storyboard_ScalyRightEyeBlink2.Begin();
                Storyboard_ScalyLeftEyeBlink1.Begin();
                Storyboard_ScalyLeftEyeBlink2.Begin();
            }
            if (randomNumber > 700 && randomNumber <= 800)
            {
                Storyboard_MrsPhishRightEyeBlink.Begin();
                Storyboard_MrsPhishLeftEyeBlink.Begin();
            }
            // Covers 501 to 900, so the sad MrsPhish blink runs on four draws in ten, together
            // with whichever single-fish blink shares that value.
            if (randomNumber > 500 && randomNumber <= 900)
            {
                Storyboard_MrsPhishSadRightEyeBlink.Begin();
                Storyboard_MrsPhishSadLeftEyeBlink.Begin();
            }
            // Covers 1 to 400, so the wink comes with each of the Slimy, Gulper, Sport and Gilly
            // blinks.
            if (randomNumber > 0 && randomNumber <= 400)
            {
                Storyboard_MrsPhishHappyRightEyeWink.Begin();
            }
            if (randomNumber > 800 && randomNumber <= 900)
            {
                Storyboard_BlowfishRightEyeBlink1.Begin();
                Storyboard_BlowfishRightEyeBlink2.Begin();
                Storyboard_BlowfishLeftEyeBlink1.Begin();
                Storyboard_BlowfishLeftEyeBlink2.Begin();
            }

            // On 701 to 999, one bubble starts at once just below and right of the Blowfish's
            // current Canvas position. Its scale is 0.5 to 1.999 and its rise takes 9 to 14 s.
            if (randomNumber > 700 && randomNumber <= 1000)
            {
                double randomBubbleSize = generator.Next(500, 2000) * 0.001;
                MakeBubble(this.Canvas_Game, Convert.ToInt32(this.Blowfish.GetValue(Canvas.TopProperty)) + 25, Convert.ToInt32(this.Blowfish.GetValue(Canvas.LeftProperty)) + 20, TimeSpan.FromMilliseconds(0), randomBubbleSize, TimeSpan.FromSeconds(generator.Next(9, 15)));
            }
            // The TryAgain and Finished layers get separate bursts on the same 401 to 600 draws.
            // Each burst starts at top 500 around a column drawn from 50 to 449, with bubbles
            // spread from randX - 5 to randX + 4.
            if (randomNumber > 400 && randomNumber <= 600)
            {
                int randX = generator.Next(50, 450);
                // The bound is drawn again on every pass. The first three passes always run,
                // because Next(3, 10) is at least 3, and a tenth never does, so a burst holds 3 to
                // 9 bubbles. Start delays of 500 to 1499 ms stagger them.
                for (int i = 0; i < generator.Next(3, 10); i++)
                {
                    double randomBubbleSize = generator.Next(500, 2000) * 0.001;
                    MakeBubble(this.BubbleLayer_TryAgain, 500, generator.Next(randX - 5, randX + 5), TimeSpan.FromMilliseconds(generator.Next(500, 1500)), randomBubbleSize, TimeSpan.FromSeconds(generator.Next(9, 15)));
                }
            }
            if (randomNumber > 400 && randomNumber <= 600)
            {
                int randX = generator.Next(50, 450);
                for (int i = 0; i < generator.Next(3, 10); i++)
                {
                    double randomBubbleSize = generator.Next(500, 2000) * 0.001;
                    MakeBubble(this.BubbleLayer_Finished, 500, generator.Next(randX - 5, randX + 5), TimeSpan.FromMilliseconds(generator.Next(500, 1500)), randomBubbleSize, TimeSpan.FromSeconds(generator.Next(9, 15)));
                }
            }
            // On 601 to 800 the burst rises from the bottom of the 768-high design area, at a
            // column anywhere from 10 to 719 across.
            if (randomNumber > 600 && randomNumber <= 800)
            {
                int randX = generator.Next(10, 720);
                for (int i = 0; i < generator.Next(3, 10); i++)
                {
                    double randomBubbleSize = generator.Next(500, 2000) * 0.001;
                    MakeBubble(this.BubbleLayer, this._startingHeight, generator.Next(randX - 5, randX + 5), TimeSpan.FromMilliseconds(generator.Next(500, 1500)), randomBubbleSize, TimeSpan.FromSeconds(generator.Next(9, 15)));
                }
            }


            // Each watcher has two sets of eyes, and exactly one set is visible after any change.
            // One range shows the "Right" set and the next range brings back the plain set. A
            // watcher keeps its last look on draws that hit neither of its ranges.
            if (randomNumber > 0 && randomNumber <= 100)
            {
                Watcher1RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher1LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher1RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher1LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 100 && randomNumber <= 200)
            {
                Watcher1RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher1LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher1RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher1LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (randomNumber > 200 && randomNumber <= 300)
            {
                Watcher2RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher2LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher2RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher2LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 300 && randomNumber <= 400)
            {
                Watcher2RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher2LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher2RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher2LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (randomNumber > 400 && randomNumber <= 500)
            {
                Watcher3RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher3LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher3RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher3LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 500 && randomNumber <= 600)
            {
                Watcher3RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher3LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher3RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher3LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (randomNumber > 600 && randomNumber <= 700)
            {
                Watcher4RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher4LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher4RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher4LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 700 && randomNumber <= 800)
            {
                Watcher4RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher4LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher4RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher4LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (randomNumber > 800 && randomNumber <= 900)
            {
                Watcher5RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher5LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher5RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher5LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 900 && randomNumber <= 1000)
            {
                Watcher5RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher5LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher5RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher5LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Watchers 6 and 7 use ranges offset by 50 and ending at 950. Draws above 950 leave
            // them unchanged.
            if (randomNumber > 550 && randomNumber <= 650)
            {
                Watcher6RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher6LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher6RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher6LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 650 && randomNumber <= 750)
            {
                Watcher6RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher6LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher6RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher6LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (randomNumber > 750 && randomNumber <= 850)
            {
                Watcher7RightEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher7LeftEye.Visibility = System.Windows.Visibility.Collapsed;
                Watcher7RightEyeRight.Visibility = System.Windows.Visibility.Visible;
                Watcher7LeftEyeRight.Visibility = System.Windows.Visibility.Visible;
            }
            if (randomNumber > 850 && randomNumber <= 950)
            {
                Watcher7RightEye.Visibility = System.Windows.Visibility.Visible;
                Watcher7LeftEye.Visibility = System.Windows.Visibility.Visible;
                Watcher7RightEyeRight.Visibility = System.Windows.Visibility.Collapsed;
                Watcher7LeftEyeRight.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Loads a fresh bubble from the embedded AirBubble.xaml resource on every call and adds it
        /// to target. It then animates the bubble upward 1000 px over riseRate, wobbles it
        /// sideways, and grows it from its default size to the given scale over 500 ms. beginTime
        /// delays the whole storyboard, which staggers the bubbles within a burst. The bubble is
        /// removed from target when the rise ends.
        /// </summary>
        private void MakeBubble(Canvas target, double startTop, double startLeft, TimeSpan beginTime, double scale, TimeSpan riseRate)
        {
            // Reads the embedded markup again on each call, so every bubble is an independent
            // Canvas tree.
            System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream("WhosWhoAtFishSchool.AirBubble.xaml");
            string xaml;
            using (System.IO.StreamReader reader = new System.IO.StreamReader(s))
            {
                xaml = reader.ReadToEnd();
            }
            // The loaded root is cast with "as", so the markup's root must be a Canvas for the
            // following lines to work.
            Canvas mainCanvas = System.Windows.Markup.XamlReader.Load(xaml) as Canvas;
            mainCanvas.Name = "AirBubble";
            mainCanvas.SetValue(Canvas.LeftProperty, startLeft);
            mainCanvas.SetValue(Canvas.TopProperty, startTop);
            // The bubble is placed at its start position and added before the storyboard is built,
            // so it is visible during any beginTime delay.
            target.Children.Add(mainCanvas);

            DoubleAnimation animationFromTop = new DoubleAnimation();
            Storyboard.SetTarget(animationFromTop, mainCanvas);
            Storyboard.SetTargetProperty(animationFromTop, new PropertyPath("(Canvas.Top)"));
            animationFromTop.From = startTop;
            // 1000 px up from startTop. Since bubbles start at most 768 px down, this carries them
            // past the top of the layout.
            animationFromTop.To = startTop - 1000;
            animationFromTop.Duration = new Duration(riseRate);

            DoubleAnimation animationFromLeft = new DoubleAnimation();
            Storyboard.SetTarget(animationFromLeft, mainCanvas);
            Storyboard.SetTargetProperty(animationFromLeft, new PropertyPath("(Canvas.Left)"));
            // From and To bracket startLeft, and AutoReverse with Forever makes the bubble sway
            // back and forth between them on a 200 to 499 ms swing.
            animationFromLeft.AutoReverse = true;
            animationFromLeft.RepeatBehavior = RepeatBehavior.Forever;
            // The sideways wobble goes 0.1 to 2.999 px to each side of startLeft. The wobble
            // autoreverses until the rise ends.
            double negativeMovement = this._bubbleGenerator.Next(100, 3000) * 0.001;
            double positiveMovement = this._bubbleGenerator.Next(100, 3000) * 0.001;
            animationFromLeft.From = startLeft - negativeMovement;
            animationFromLeft.To = startLeft + positiveMovement;
            animationFromLeft.Duration = new Duration(TimeSpan.FromMilliseconds(this._bubbleGenerator.Next(200, 500)));
            CubicEase cubicEase = new CubicEase();
            cubicEase.EasingMode = EasingMode.EaseOut;
            animationFromLeft.EasingFunction = cubicEase;

            // A new ScaleTransform starts at 1. The grow animations set only To, so they go from 1
            // to scale over 500 ms; a scale below 1, such as 0.6, makes the bubble shrink instead.
            ScaleTransform scaleTransform = new ScaleTransform();
            mainCanvas.RenderTransform = scaleTransform;
            DoubleAnimation animationGrowX = new DoubleAnimation();
            animationGrowX.Duration = new TimeSpan(0, 0, 0, 0, 500);
            Storyboard.SetTargetProperty(animationGrowX, new PropertyPath("(ScaleTransform.ScaleX)"));
            Storyboard.SetTarget(animationGrowX, scaleTransform);
            animationGrowX.To = scale;
            DoubleAnimation animationGrowY = new DoubleAnimation();
            animationGrowY.Duration = new TimeSpan(0, 0, 0, 0, 500);
            Storyboard.SetTargetProperty(animationGrowY, new PropertyPath("(ScaleTransform.ScaleY)"));
            Storyboard.SetTarget(animationGrowY, scaleTransform);
            animationGrowY.To = scale;

            Storyboard storyboard = new Storyboard();
            storyboard.BeginTime = beginTime;
            storyboard.Children.Add(animationFromTop);
            storyboard.Children.Add(animationFromLeft);
            storyboard.Children.Add(animationGrowX);
            storyboard.Children.Add(animationGrowY);
            // One pass only. The storyboard finishes once, and that single Completed removes the
            // bubble.
            storyboard.RepeatBehavior = new RepeatBehavior(1.0);
            // The rise ends the storyboard, wobble included; the bubble is then above every layer
            // and is removed.
            storyboard.Duration = new Duration(riseRate);
            // The handler captures this call's storyboard, target and bubble. It stops the
            // animations and takes the bubble off the layer it was added to, so bubbles don't pile
            // up.
            storyboard.Completed += delegate(object sender, EventArgs e)
            {
                storyboard.Stop();
                target.Children.Remove(mainCanvas);
            };
            storyboard.Begin();
        }

        /// <summary>
        /// Each Enter/Leave pair swaps a button's normal canvas for its hover canvas and back.
        /// Exactly one of the two is visible at a time.
        /// </summary>
        private void StartButtonMouseEnter(object sender, RoutedEventArgs e)
        {
            this.Canvas_StartButton.Visibility = System.Windows.Visibility.Collapsed;
            this.Canvas_StartButtonHover.Visibility = System.Windows.Visibility.Visible;
        }

        private void StartButtonMouseLeave(object sender, RoutedEventArgs e)
        {
            this.Canvas_StartButton.Visibility = System.Windows.Visibility.Visible;
            this.Canvas_StartButtonHover.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void TryAgainButtonMouseEnter(object sender, RoutedEventArgs e)
        {
            this.Canvas_TryAgainButton.Visibility = System.Windows.Visibility.Collapsed;
            this.Canvas_TryAgainButtonHover.Visibility = System.Windows.Visibility.Visible;
        }

        private void TryAgainButtonMouseLeave(object sender, RoutedEventArgs e)
        {
            this.Canvas_TryAgainButton.Visibility = System.Windows.Visibility.Visible;
            this.Canvas_TryAgainButtonHover.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void CheckButtonMouseEnter(object sender, RoutedEventArgs e)
        {
            this.Canvas_CheckButton.Visibility = System.Windows.Visibility.Collapsed;
            this.Canvas_CheckButtonHover.Visibility = System.Windows.Visibility.Visible;
        }

        private void CheckButtonMouseLeave(object sender, RoutedEventArgs e)
        {
            this.Canvas_CheckButton.Visibility = System.Windows.Visibility.Visible;
            this.Canvas_CheckButtonHover.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void StartOverButtonMouseEnter(object sender, RoutedEventArgs e)
        {
            this.Canvas_StartOverButton.Visibility = System.Windows.Visibility.Collapsed;
            this.Canvas_StartOverButtonHover.Visibility = System.Windows.Visibility.Visible;
        }

        private void StartOverButtonMouseLeave(object sender, RoutedEventArgs e)
        {
            this.Canvas_StartOverButton.Visibility = System.Windows.Visibility.Visible;
            this.Canvas_StartOverButtonHover.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void PlayAgainButtonMouseEnter(object sender, RoutedEventArgs e)
        {
            this.Canvas_PlayAgainButton.Visibility = System.Windows.Visibility.Collapsed;
            this.Canvas_PlayAgainButtonHover.Visibility = System.Windows.Visibility.Visible;
        }

        private void PlayAgainButtonMouseLeave(object sender, RoutedEventArgs e)
        {
            this.Canvas_PlayAgainButton.Visibility = System.Windows.Visibility.Visible;
            this.Canvas_PlayAgainButtonHover.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// Leaves the intro: it hides the intro and dimming layer, shows the clock and start-over
        /// button and starts the game clock with zeroed, unpaused time. The display is not
        /// rewritten here; the first tick does that a second later.
        /// </summary>
        private void Start(object sender, RoutedEventArgs e)
        {
            Canvas_StartOverButton.Visibility = Visibility.Visible;
            Canvas_BGFilter.Visibility = Visibility.Collapsed;
            Canvas_Intro.Visibility = Visibility.Collapsed;
            Canvas_Clock.Visibility = Visibility.Visible;
            _gameClock.Start();
            this._time = new DateTime();
            this._workTime = new DateTime();
            this._pause = false;
        }

        /// <summary>
        /// A pick counts as correct only when the box text exactly equals that fish's own name.
        /// Wrong names are collected in a fixed order and joined into one sentence. For example,
        /// wrong Gilly, Scaly and Sport gives "… who Gilly, Scaly and Sport are."; wrong Finny
        /// alone gives "… who Finny is.".
        /// </summary>
        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            List<string> notWords = new List<string>();
            if (this.radComboBox_Bubbles.Text != "Bubbles"){
                notWords.Add("Bubbles");
            }
            if (this.radComboBox_Finny.Text != "Finny"){
                notWords.Add("Finny");
            }
            if (this.radComboBox_Gilly.Text != "Gilly"){
                notWords.Add("Gilly");
            }
            if (this.radComboBox_Gulper.Text != "Gulper"){
                notWords.Add("Gulper");
            }
            if (this.radComboBox_Scaly.Text != "Scaly"){
                notWords.Add("Scaly");
            }
            if (this.radComboBox_Slimy.Text != "Slimy"){
                notWords.Add("Slimy");
            }
            if (this.radComboBox_Sport.Text != "Sport"){
                notWords.Add("Sport");
            }
            string outputText = "You’re not FIN-ished yet!  Please figure out who ";
            if (notWords.Count > 0)
            {
                for (int i = 0; i < notWords.Count; i++)
                {
                    // The last of several names gets " and " before it, and each other name after
                    // the first gets ", ". Two names therefore read "Gilly and Scaly".
                    if (notWords.Count > 1 && i == (notWords.Count - 1))
                    {
                        outputText += " and ";
                    }
                    else if (i > 0)
                    {
                        outputText += ", ";
                    }

                    outputText += notWords[i];
                }
                if (notWords.Count == 1)
                {
                    outputText += " is.";
                }
                else
                {
                    outputText += " are.";
                }
                Canvas_BGFilter.Visibility = Visibility.Visible;
                canvas_TryAgain.Visibility = Visibility.Visible;
                textBlock_TryAgain.Text = outputText;
                // Pausing holds the time while the try-again panel is up. btnTryAgain_Click clears
                // it.
                this._pause = true;
            }
            else
            {
                // The time stays paused once every name is right, so the shown time is the final
                // one.
                this._pause = true;
                this.canvas_TryAgain.Visibility = Visibility.Collapsed;
                Canvas_BGFilter.Visibility = Visibility.Visible;
                canvas_Finished.Visibility = Visibility.Visible;
                // The finishing time is read from the display, not from _workTime, so it matches
                // what the player saw.
                string time = this.numericIndicator.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                // The "0.00" format always gives a "." followed by two digits of seconds, so a
                // whole minute reads "2.00" and ten seconds read ".10".
                string seconds = time.Substring(time.IndexOf(".") + 1);
                string minutes = "0";
                if (time.IndexOf(".") > -1 && time.Substring(0, time.IndexOf(".")).Replace(".", "") != "0")
                {
                    minutes = time.Substring(0, time.IndexOf(".")).Replace(".", "");
                }
                // Picks singular or plural and drops a zero minute. For example, 2.05 gives "TIME:
                // 2 minutes, 05 seconds", 1.30 gives "TIME: 1 minute, 30 seconds" and 0.45 gives
                // "TIME: 45 seconds". Seconds keep their leading zero.
                if (minutes != "" && minutes != "0")
                {
                    this.textBlock_Finished2.Text = "TIME: " + minutes;
                    if (minutes == "1")
                    {
                        this.textBlock_Finished2.Text += " minute, " + seconds + " seconds";
                    }
                    else
                    {
                        this.textBlock_Finished2.Text += " minutes, " + seconds + " seconds";
                    }
                }
                else
                {
                    this.textBlock_Finished2.Text = "TIME: " + seconds + " seconds";
                }
            }
        }

        /// <summary>
        /// Closes the hint panel and lets the time run on from where it was paused.
        /// </summary>
        private void btnTryAgain_Click(object sender, RoutedEventArgs e)
        {
            this.Canvas_BGFilter.Visibility = Visibility.Collapsed;
            this.canvas_TryAgain.Visibility = Visibility.Collapsed;
            this._pause = false;
        }

        /// <summary>
        /// Returns to the intro screen. It hides both result panels and the start-over button in
        /// both hover states, reshuffles the clues and clears all seven picks. It then stops the
        /// clock and zeroes the time. ShowTime writes 0 to the display, so the next game starts
        /// from 0.00.
        /// </summary>
        private void btnStartOver_Click(object sender, RoutedEventArgs e)
        {
            this.canvas_Finished.Visibility = Visibility.Collapsed;
            this.canvas_TryAgain.Visibility = Visibility.Collapsed;
            this.Canvas_BGFilter.Visibility = Visibility.Visible;
            this.Canvas_Intro.Visibility = Visibility.Visible;
            this.Canvas_Clock.Visibility = Visibility.Collapsed;
            Canvas_StartOverButton.Visibility = Visibility.Collapsed;
            Canvas_StartOverButtonHover.Visibility = Visibility.Collapsed;
            ScrambleClues();
            this.radComboBox_Bubbles.Text = "";
            this.radComboBox_Finny.Text = "";
            this.radComboBox_Gilly.Text = "";
            this.radComboBox_Gulper.Text = "";
            this.radComboBox_Scaly.Text = "";
            this.radComboBox_Slimy.Text = "";
            this.radComboBox_Sport.Text = "";
            _gameClock.Stop();
            this._time = new DateTime();
            this._workTime = new DateTime();
            this._pause = false;
            ShowTime();
        }

        /// <summary>
        /// Puts clue blocks 2 to 4 at tops 465, 495 and 525 in random order. In y, 0 marks an empty
        /// slot. A draw already used leaves y[c] at 0, so c stays put and the loop draws again. For
        /// example, the draws 2, 2, 1, 3 give y = {495, 465, 525}.
        /// </summary>
        private void ScrambleClues()
        {
            int fish = 0;
            int[] y = new int[3];
            Random generator = new Random();
            for (int c = 0; c < 3;)
            {
                // Next(1, 4) returns 1 to 3, so every draw maps to one of the three rows and the
                // default case never runs.
                int nextFish = generator.Next(1, 4);
                switch (nextFish)
                {
                    case 1:
                        fish = 465;
                        break;
                    case 2:
                        fish = 495;
                        break;
                    case 3:
                        fish = 525;
                        break;
                    default:
                        break;
                }

                bool fishAlreadyRandomized = false;
                for (int i = 0; i < 3; i++)
                {
                    if (y[i] == fish)
                        fishAlreadyRandomized = true;
                }

                if (!fishAlreadyRandomized)
                    y[c] = fish;

                // Advance only when this slot was filled. A repeated draw retries the same slot,
                // so the loop ends only after all three rows are used.
                if (y[c] != 0)
                    c++;
            }

            this.textBlock_Clue2.SetValue(Canvas.TopProperty, Convert.ToDouble(y[0]));
            this.textBlock_Clue3.SetValue(Canvas.TopProperty, Convert.ToDouble(y[1]));
            this.textBlock_Clue4.SetValue(Canvas.TopProperty, Convert.ToDouble(y[2]));
        }
    }
}
