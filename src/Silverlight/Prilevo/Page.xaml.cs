/*
 * Runs a word-shooting game that gauges how positive or negative web search results are for a
 * term. Submitting a term starts two downloads: web search results and a local good/bad word list.
 * Both use one completion handler, which sends each response to the matching parser, and `FIRE`
 * runs once `NumLoaded` shows both are parsed. After the `DropSearch` animation, the `tracker`
 * timer launches the words one at a time and moves them along parabolas. Matched words fill the
 * good or bad glass, and when none remain the results are shown; `ResetAll` returns to the search
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Windows.Threading;


namespace Prilevo
{
    public partial class Page : UserControl
    {
        #region CONSTS
            private const string SEARCHAPIURL = "http://api.search.live.net/xml.aspx";
        private const string LIVEAPPID = "YOUR_LIVE_APP_ID";
        private const string SEARCHAPISOURCE = "Web";
        private const string SEARCHAPICOUNT = "10";
        private const string LOCALWORDS = "words.xml";
        private const string SEARCHAUG = " news";
        /// <summary>
        /// Timer interval in milliseconds, so the tick runs about every 10 ms.
        /// </summary>
        private const int Delay = 10;
        /// <summary>
        /// Lowest Y for unmatched projectiles; the tick subtracts `random.Next(300)`, so the actual
        /// cut-off falls between 401 and 700.
        /// </summary>
        private const double FLOOR = 700;
        #endregion

        #region MEMBERS
        /// <summary>
        /// Number of downloads parsed for the current search; `FIRE` runs when this passes 1.
        /// </summary>
        private int NumLoaded;
        private List<Word> Words = new List<Word>();
        private List<Projectile> Projectiles = new List<Projectile>();
        public string SearchTerm;
        /// <summary>
        /// Next projectile UID; the shown code only increments it, so each `PROJ{UID}` canvas name
        /// stays distinct.
        /// </summary>
        int InPlay;

        /// <summary>
        /// Ticks since the last launch, compared against `SpewMax`.
        /// </summary>
        int SpewRestriction;
        double SpewMax;
        /// <summary>
        /// Projectiles whose text is in `Words`; the glasses divide their fill by this.
        /// </summary>
        int TotalMatchedWords;
        Loading loading;
        /// <summary>
        /// Projectile count when `FIRE` ran; `NumCurrent` counts down from it and drives both the
        /// progress bar and the end of the round.
        /// </summary>
        int NumOfAll;
        int NumCurrent;
        /// <summary>
        /// Amount added to every launched trajectory's `Time` on each tick, taken from the jog
        /// wheel.
        /// </summary>
        double Time = 0;

        public DispatcherTimer tracker = new DispatcherTimer();
        private Random random = new Random();
        #endregion

        #region CTOR
        public Page()
        {
            InitializeComponent();

            SearchScreenPage.SearchReady_Event+= new SearchScreen.SearchReady_EventHandler(SearchScreenPage_SearchReady_Event);
            SpeedJogWheel.Update_Event+= new JogWheel.Update_EventHandler(SpeedJogWheel_Update_Event);

            tracker.Interval = new TimeSpan(0, 0, 0, 0, Delay); tracker.Tick += new EventHandler(tracker_Tick);

            ResetAll();
            
            
            
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Example: a `Range` of 0.5 gives a time step of 0.5 and a `SpewMax` of 5, so a word
        /// launches every sixth tick.
        /// </summary>
        private void SpeedJogWheel_Update_Event(object sender, MouseEventArgs e)
        {
            Time = ((JogWheel) sender).Range;
            SpewMax = 10- 10*((JogWheel)sender).Range;
        }

        /// <summary>
        /// The sender carries the search term itself. The `Loading` overlay sits at ZIndex 300
        /// until `FIRE` removes it.
        /// </summary>
        private void SearchScreenPage_SearchReady_Event(object sender, MouseButtonEventArgs e)
        {
           SearchTerm =  (string) (sender);
           InitiateSearch();
           loading = new Loading();
           loading.SetValue(Canvas.ZIndexProperty, 300);
           LayoutRoot.Children.Add(loading);
        }
        #endregion

        #region SEARCH & FIRE
        public void InitiateSearch()
        {
            // Cleared before both requests so that `FIRE` waits for both completions of this
            // search.
            NumLoaded = 0;

            // GET THE SEARCH RESULTS

            WebClient webclient = new WebClient();
            webclient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webclient_DownloadStringCompleted);
            // Appends " news" to the term, escapes it, and asks for 10 results, giving a query
            // ending in `&Sources=Web&Web.Count=10`.
            webclient.DownloadStringAsync(new Uri(String.Format("{0}?AppId={1}&Query={2}&Sources={3}&{3}.Count={4}", SEARCHAPIURL, LIVEAPPID, Uri.EscapeDataString(SearchTerm + SEARCHAUG), SEARCHAPISOURCE, SEARCHAPICOUNT)));


            //GET THE WORD WEIGHTS

            if (Words.Count < 0) return;

            String Origin = Application.Current.Host.Source.ToString(); 
            // Assumes the host URL contains "/ClientBin"; otherwise `IndexOf` returns -1 and
            // `Substring` throws. The word list is fetched from the path before it.
            Origin = Origin.Substring(0, Origin.IndexOf("/ClientBin"));


            WebClient webclient2 = new WebClient();
            // Both clients share one handler and may complete in either order, so the handler
            // tells the responses apart by their content.
            webclient2.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webclient_DownloadStringCompleted);
            webclient2.DownloadStringAsync(new Uri(String.Format("{0}/{1}", Origin, LOCALWORDS)));


        }

        void webclient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // A response containing the marker string past its first character is parsed as
                // the word list; anything else is parsed as search results.
                if (e.Result.IndexOf("m6bnf7F%m&9") > 0)
                    processWordsXML(e.Result);
                else
                    processResultXML(e.Result);
            }
            else
            {
                // Throwing here means this download never increments `NumLoaded`, so `FIRE` is not
                // reached for this search.
                throw new Exception("download failed : " + e.Error.Data.ToString());
            }

        }
        void processWordsXML(string rawXML)
        {
            XDocument xDoc = XDocument.Parse(rawXML);

            // Each `word` element gives its `designation` attribute and its first child node's
            // text.
            var words = from word in xDoc.Descendants("word")
                            select new
                            {
                                designation = word.Attribute("designation"),
                                value = word.FirstNode.ToString()
                            };

            foreach (var item in words)
            {
                DesignationOfWord designation = DesignationOfWord.bad;
                // The attribute's `ToString` includes its name and quoted value, so this looks for
                // "good" anywhere in it; every other designation counts as bad.
                if (item.designation.ToString().IndexOf("good") > -1)
                    designation = DesignationOfWord.good;
               Words.Add(new Word( item.value, designation));
            }

            // Whichever parser finishes second calls `FIRE`.
            NumLoaded++;
            if (NumLoaded > 1)
                FIRE();

        }
        void processResultXML(string rawXML)
        {
            // Strips the "web:" prefixes and the default namespace so that elements can be found
            // by plain names such as `WebResult`.
            rawXML = rawXML.Replace(SEARCHAPISOURCE.ToLower()+":", "");
            rawXML = rawXML.Replace("xmlns=\"http://schemas.microsoft.com/LiveSearch/2008/04/XML/element\"", "");
                     
            XDocument xDoc = XDocument.Parse(rawXML);
            try
            {

                // The query is lazy, so a result without a `Description` throws during `Count()`
                // or the loop below, inside the `try`.
                var Results = from result in xDoc.Descendants(String.Format("{0}Result", SEARCHAPISOURCE))
                              let description = result.Element("Description").Value
                              select new
                              {
                                  content = description
                              };


                // With zero results, a placeholder sentence becomes the projectiles so the round
                // can still run.
                if (Results.Count() == 0)
                    RipResultsToStrings("Your Search returned zero results try again");

                foreach (var item in Results)
                {
                    RipResultsToStrings(item.content);
                }

            }
            catch (Exception e)
            {
                // On failure, fixed error sentences and the exception message become the
                // projectiles; `NumLoaded` is still incremented below.
                RipResultsToStrings("ERROR loading XML");
                RipResultsToStrings("ERROR loading search results");
                RipResultsToStrings("ERROR error warning an error occured while loading results");
                RipResultsToStrings("ERROR loading XML");
                RipResultsToStrings("ERROR loading search results");
                RipResultsToStrings(e.Message);
                RipResultsToStrings(e.Message);
            }

            NumLoaded++;
            if (NumLoaded > 1)
                FIRE();

        }
        /// <summary>
        /// Turns every non-word character into a space, splits on spaces, and keeps pieces longer
        /// than two characters. Example: "Hi, it's great" becomes "Hi  it s great", which leaves
        /// only "great". Each kept piece starts at (half the layout width, 400) with the next UID.
        /// </summary>
        void RipResultsToStrings(string content)
        {
            var val = Regex.Replace(content, "\\W", " ");
            var stringParts = val.Split(' ');

            for (int i = 0; i < stringParts.Length; i++)
            {
                string word = stringParts[i];
                if (word.Length > 2)
                {
                    Projectiles.Add(new Projectile(word, InPlay,
                        new Point(LayoutRoot.Width / 2, 400 )));
                    InPlay++;
                }
            }
        }
        /// <summary>
        /// Counts matched projectiles before any are launched, since later removals would change
        /// the total. `DropSearch_Completed` then fills the bar and starts the timer.
        /// </summary>
        void FIRE()
        {
            message.Text = "processing";
            TotalMatchedWords = 0;
            NumOfAll = Projectiles.Count();
            NumCurrent = NumOfAll;
            foreach (Projectile listItem in Projectiles)
            {
                if (WordsContains(listItem.Value) != null)
                    TotalMatchedWords++;
            }
            LayoutRoot.Children.Remove(loading);
            DropSearch.Begin();
            message.Text = "processing complete : Search Term is [" + SearchTerm + "]";
            // Reset so that the first launch waits a full `SpewMax` ticks.
            SpewRestriction = 0;
        }
        #endregion

        #region GAME PLAY
        /// <summary>
        /// Picks the first projectile still awaiting launch, sets its trajectory, and adds its
        /// `TextBlock`. Because sky-burst letters are inserted at index 0, they are picked before
        /// the remaining words.
        /// </summary>
        void Launch()
        {
            Projectile toLaunch = null;
            bool endOfList = false;
            int pos = 0;

            while (toLaunch == null && !endOfList)
            {
                if (pos >= Projectiles.Count)
                    endOfList = true;
                else
                {
                    if (Projectiles[pos].AwaitingLaunch)
                        toLaunch = Projectiles[pos];
                }

                pos++;
            }
            // Shows the remaining fraction of 200 px; for example, 30 of 120 left gives 50 px.
            // This happens before the early return, so it also updates when nothing is left to
            // launch.
            Bar.Width = ((double)NumCurrent / NumOfAll) * 200;


            if (endOfList) return;

            Word word = WordsContains(toLaunch.Value);

            // Opaque green, used to highlight search-term words and sky-burst letters.
            Color colour = new Color();
            colour.A = 255; colour.G = 255;

            
            // Unmatched words launch at 55–84 degrees with a velocity of 18–27.
            if (word == null)
            {               
                toLaunch.trajectory.Pos = toLaunch.Start;
                toLaunch.trajectory.Angle = 55 + random.Next(30);
                toLaunch.trajectory.Velocity = 18 + random.Next(10);
                toLaunch.AwaitingLaunch = false;                

                TextBlock textBlock = new TextBlock();
                textBlock.Text = toLaunch.Value;
                textBlock.UpdateLayout();
                if (toLaunch.Value.Length > 2)
                {
                    // Words found in the search term get a detonation height of 1–100, a steeper
                    // angle of 75–89 degrees, and a velocity of 30. The tick bursts them once
                    // their Y drops below that height.
                    if (SearchTerm.IndexOf(toLaunch.Value) >= 0)
                    {
                        toLaunch.Detonate = 100 - random.Next(100);
                        toLaunch.trajectory.Angle = 75 + random.Next(15);
                        toLaunch.trajectory.Velocity = 30;
                        textBlock.Foreground = new SolidColorBrush(colour);
                        textBlock.FontSize = 24;
                    }
                }
                // Sky-burst letters start at a burst point with Y below 100, so they fall into
                // this slow, highlighted case.
                if (toLaunch.Start.Y < 300)
                {                    
                    toLaunch.trajectory.Velocity = 10;
                    textBlock.Foreground = new SolidColorBrush(colour);
                    textBlock.FontSize = 24;
                    
                }
                // Half the time the angle is mirrored about vertical, so 60 becomes 120 and the
                // word flies the other way.
                if (random.Next(2) == 1)
                    toLaunch.trajectory.Angle = 90 + (90 - toLaunch.trajectory.Angle);

                // Rotates the text about its middle to match its launch angle.
                RotateTransform rt = new RotateTransform();
                rt.Angle = toLaunch.trajectory.Angle;
                rt.CenterX = textBlock.ActualWidth /2;
                rt.CenterY = textBlock.ActualHeight/2;
                textBlock.RenderTransform = rt;

                textBlock.SetValue(Canvas.LeftProperty, toLaunch.trajectory.Pos.X);
                textBlock.SetValue(Canvas.ZIndexProperty, 2);
                textBlock.SetValue(Canvas.TopProperty, toLaunch.trajectory.Pos.Y);
                // The name lets the tick and the cleanup code find this `TextBlock` with
                // `FindName`.
                textBlock.SetValue(Canvas.NameProperty, String.Format("PROJ{0}", toLaunch.UID));
                LayoutRoot.Children.Add(textBlock);
                
                // Angles below 90 turn `LauncherTube1` and larger ones turn `LauncherTube2`, using
                // the negated angle as the tick does for flying text.
                if (rt.Angle < 90)
                {
                    ((RotateTransform)(LauncherTube1.RenderTransform)).Angle = -rt.Angle;
                }
                else
                {
                    ((RotateTransform)(LauncherTube2.RenderTransform)).Angle = -rt.Angle;
                }
            }
            else
            {
                // Matched words keep their `Word` so the tick can pour them into a glass. They
                // launch at 76–78 degrees with a velocity of 23–25.
                toLaunch.word = word;
                toLaunch.trajectory.Pos = toLaunch.Start;
                toLaunch.trajectory.Angle = 76 + 2 * random.NextDouble();
                toLaunch.trajectory.Velocity = 23 + random.Next(3);
                toLaunch.AwaitingLaunch = false;

                TextBlock textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(Colors.Yellow);
                textBlock.FontSize = 24;
                textBlock.Text = toLaunch.Value;
                textBlock.UpdateLayout();
                RotateTransform rt = new RotateTransform();
                rt.Angle = toLaunch.trajectory.Angle;
                rt.CenterX = textBlock.ActualWidth / 2;
                rt.CenterY = textBlock.ActualHeight / 2;
                textBlock.RenderTransform = rt;
                
                textBlock.SetValue(Canvas.LeftProperty, toLaunch.trajectory.Pos.X);
                // ZIndex 1 keeps matched words below unmatched ones, which use 2.
                textBlock.SetValue(Canvas.ZIndexProperty, 1);
                textBlock.SetValue(Canvas.TopProperty, toLaunch.trajectory.Pos.Y);
                textBlock.SetValue(Canvas.NameProperty, String.Format("PROJ{0}", toLaunch.UID));
                LayoutRoot.Children.Add(textBlock);
                // Mirroring bad words (77 becomes 103) sends good and bad words to opposite sides.
                // It happens after the rotation is set, and the next tick overwrites that
                // rotation.
                if (word.Designation == DesignationOfWord.bad)
                    toLaunch.trajectory.Angle = 90 + (90 - toLaunch.trajectory.Angle);
            }           
        }
        /// <summary>
        /// Positions each launched projectile for its current `Time` and collects those to remove
        /// or burst. The changes to `Projectiles` are applied after the loop, because the list
        /// cannot change while it is being enumerated.
        /// </summary>
        void tracker_Tick(object sender, EventArgs ev)
        {
            Trajectory projectilePosition;
            TextBlock projectileOnCanvasToUpdate;

            List<Trajectory> detonationTrajectories = new List<Trajectory>();
            List<Projectile> detonateProjectile = new List<Projectile>();
            List<Projectile> delete = new List<Projectile>();

            foreach (Projectile projectile in Projectiles)
            {
                if (!projectile.AwaitingLaunch)
                {
                    projectilePosition = ParabolicUtil.CalculateParabola(projectile.trajectory);

                    

                    // Matched words are removed once below Y 400. Unmatched ones are removed below
                    // a random cut-off between 401 and 700 that is re-rolled every tick.
                    if ((projectile.word != null && projectilePosition.Pos.Y> 400) 
                    || projectilePosition.Pos.Y > FLOOR - random.Next(300))
                    {
                        projectile.MarkedForDeletion = true;
                        delete.Add(projectile);
                    }


                    // `Detonate` is 0 unless `Launch` set it, so only search-term words can burst.
                    if (projectile.Detonate > 0 && projectilePosition.Pos.Y < (projectile.Detonate))
                    {
                        projectile.MarkedForDeletion = true;
                        delete.Add(projectile);


                        detonateProjectile.Add(projectile);
                        detonationTrajectories.Add(projectilePosition);

                    }
                    // Time advances after the position is computed, so the first tick draws the
                    // projectile at its start (t = 0).
                    projectile.trajectory.Time += Time;
                    projectileOnCanvasToUpdate = (TextBlock)LayoutRoot.FindName(String.Format("PROJ{0}", projectile.UID));
                    if (projectileOnCanvasToUpdate != null)
                    {
                        ((RotateTransform)(projectileOnCanvasToUpdate.RenderTransform)).Angle = -projectilePosition.Angle;
                        // Offsets `Left` by half the width so the text is centred on the computed
                        // X.
                        projectileOnCanvasToUpdate.SetValue(Canvas.LeftProperty, projectilePosition.Pos.X - projectileOnCanvasToUpdate.ActualWidth / 2);
                        projectileOnCanvasToUpdate.SetValue(Canvas.TopProperty, projectilePosition.Pos.Y);
                    }
                }
            }
            for (int i = 0; i < detonationTrajectories.Count; i++)
            {
                // Adds the letters first, then removes the burst word's text from the canvas.
                GenerateSkyBurst(detonateProjectile[i], detonationTrajectories[i]);                
                projectileOnCanvasToUpdate = (TextBlock)LayoutRoot.FindName(String.Format("PROJ{0}", detonateProjectile[i].UID));
                LayoutRoot.Children.Remove(projectileOnCanvasToUpdate);
            }

            foreach (Projectile projectile in delete)
            {
                if (projectile != null)
                {
                    if (projectile.word != null)
                    {
                        LayoutRoot.Children.Remove((TextBlock)LayoutRoot.FindName(String.Format("PROJ{0}", projectile.UID)));
                        // Only matched words have their text removed here and are poured into a
                        // glass.
                        UpdateBuckets(projectile);
                    }
                    Projectiles.Remove(projectile);
                    // Single-character sky-burst letters do not count down `NumCurrent`, so the
                    // round can end while letters are still flying.
                    if (projectile.Value.Length > 1)
                    {
                        if (NumCurrent > 0)
                            NumCurrent--;
                    }
                }
            }

            #region LAUNCH NEW CRAFT
            SpewRestriction++;
            // Launches only while the count is above zero. `Launch` itself returns early if
            // nothing awaits launch.
            if (SpewRestriction > SpewMax && NumCurrent >0)
            {
                SpewRestriction = 0;
                Launch();
            }
            #endregion

            // The tick runs `ShowResults` when `NumCurrent` reaches zero.
            if (NumCurrent == 0 )
                ShowResults();

        }
        /// <summary>
        /// Stops the timer and raises both glasses to ZIndex 900 for `GlassZoom`, whose completion
        /// handler shows the percentages.
        /// </summary>
        void ShowResults()
        {
           
            Bar.Width = 0;
            tracker.Stop();
            GoodGlassCanvas.SetValue(Canvas.ZIndexProperty, 900);
            BadGlassCanvas.SetValue(Canvas.ZIndexProperty, 900);
            GlassZoom.Begin();

        }
        #endregion

        #region ALTERNATE STATES OF THE GAME

        /// <summary>
        /// Each matched word adds 86 / `TotalMatchedWords`, so all matches together add 86; for
        /// example, 4 matches add 21.5 each.
        /// </summary>
        void UpdateBuckets(Projectile proj)
        {
            if (proj.word.Designation == DesignationOfWord.good)
            {
                GoodGlass.LiquidHeight += 86.0 / TotalMatchedWords;
            }
            else
            {
                BadGlass.LiquidHeight += 86.0 / TotalMatchedWords;
            }
        }
        /// <summary>
        /// Makes one projectile per character, starting at the burst point. Inserting at index 0
        /// makes `Launch` choose these letters next.
        /// </summary>
        void GenerateSkyBurst(Projectile proj, Trajectory tj)
        {
            foreach (char c in proj.Value)
            {
                Projectiles.Insert (0, new Projectile(c.ToString(), InPlay, tj.Pos));
                InPlay++;
            }
           
        }

        /// <summary>
        /// Linear exact match on lowercased text; with duplicate entries, the first one wins.
        /// </summary>
        Word WordsContains(String word)
        {
            foreach (Word w in Words)
                if (w.Value == word)
                    return w;

            return null;
        }
        private void DropSearch_Completed(object sender, EventArgs e)
        {
            Bar.Width = 200;
            tracker.Start();
        }
        private void RestartButton_Click(object sender, RoutedEventArgs e)
        {
            ResetAll();
        }
        /// <summary>
        /// `RemoveProjectiles` must run before `Clear`, because it needs the list to find each
        /// canvas name. `TriggerUpdateEvent` reapplies the jog wheel's values to `Time` and
        /// `SpewMax`.
        /// </summary>
        void ResetAll()
        {
            tracker.Stop();
            SpeedJogWheel.ResetAngle(90);
            SpeedJogWheel.Restrict = true;
            RemoveProjectiles();

            Projectiles.Clear();
            GoodGlass.SetResults("", "");
            BadGlass.SetResults("", "");

            ResultLabel.Text = "";

            GoodGlass.SetLiquidColour(Colors.Green);
            BadGlass.SetLiquidColour(Colors.Yellow);

            GoodGlassCanvas.SetValue(Canvas.ZIndexProperty, 2);
            BadGlassCanvas.SetValue(Canvas.ZIndexProperty, 2);
            GoodGlassScale.ScaleX = 1;
            GoodGlassScale.ScaleY = 1;
            BadGlassScale.ScaleX = 1;
            BadGlassScale.ScaleY = 1;

                    GoodGlass.LiquidHeight = 0;
                    BadGlass.LiquidHeight = 0;


            SearchScreenPage.ClearSearch();
            LiftSearch.Begin();
            SpeedJogWheel.TriggerUpdateEvent();
        }
        void RemoveProjectiles()
        {

            foreach (Projectile projectile in Projectiles)
            {
                LayoutRoot.Children.Remove((TextBlock)LayoutRoot.FindName(String.Format("PROJ{0}", projectile.UID)));
            }

        }

        private void LiftSearch_Completed(object sender, EventArgs e)
        {
            SearchScreenPage.ClearSearch();
                
        }

        private void GlassZoom_Completed(object sender, EventArgs e)
        {
            // A NaN from either glass is treated as 0.
            double good = GoodGlass.GetPercentage(TotalMatchedWords);
            double bad =  BadGlass.GetPercentage(TotalMatchedWords);

            if (double.IsNaN(good)) good = 0;
            if (double.IsNaN(bad)) bad = 0;

            GoodGlass.SetResults(good.ToString()  + "%", "Positive", 23);
            BadGlass.SetResults(bad.ToString() + "%", "Negative", 15);

            string winner = "Positive";
            string modifier = "wins";
            double diff = good - bad;

            // The margins are checked in ascending order, so the largest threshold exceeded sets
            // the wording; for example, a difference of 60 gives "wins by a reasonable margin!".
            if (diff < 0)
                winner = "Negative";
            diff = Math.Abs(diff);
            if (diff > 25)
                modifier = "wins (just)";
            if (diff > 50)
                modifier = "wins by a reasonable margin!";
            if (diff > 75)
                modifier = "wins by a large margin!";
            if (diff > 90)
                modifier = "wins by a land slide!";
            if (diff > 99)
                modifier = "is the winner hands down!";


            ResultLabel.Text = String.Format("{0} {1}", winner, modifier );
            // These overrides run last, so "Nothing positive or negative found!" takes precedence
            // over a tie.
            if (good == bad)
                ResultLabel.Text = "Tie! Try again";
            if (good == 0 && bad == 0)
                ResultLabel.Text = "Nothing positive or negative found!";
        }
        #endregion
    }
}
