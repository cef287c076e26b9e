/*
 * Builds the highscores popup, with a column of six tab buttons, a left box showing the player's
 * rank and score for the selected tab, and a right Top 10 list. The constructor fills the local
 * tab straight away from DB values and creates placeholder boxes for the other five tabs. It then
 * asks WebDatabase.GetScore for one ';'-separated answer, and the callback parses it and fills
 * those tabs through the getTab helpers. Replay buttons store the ghost in m_ghostToRun, and
 * Update polls the download, shows a loading popup until progress reaches 1, then starts the
 * replay. Navigation buttons report back to the parent by message name.
 */
using UnityEngine;

using System;

public partial class GUIWindowHighscoresPopup : GUIMyWindowPopupBase
{
    /// <summary>
    /// tableName selects the highscore table for both the local ranking and the server request.
    /// isNewRecord changes the left-box heading on every tab, and score is shown on the local tab
    /// and kept for the friends popup.
    /// </summary>
    public GUIWindowHighscoresPopup(GUIBase parent, GUIMyWindowBase parentWindow, string tableName, bool isNewRecord, int score)
        : base(parent)
    {
        m_parent = parent;
        m_parentWindow = parentWindow;
        m_tableName = tableName;
        m_score = score;

        //
        // bg
        //

        Rect tabBoxRect = new Rect(MyConst.MF_POPUP_FULLSCREEN_RECT);

        // Banner ads take space at the top, so the tab box is pushed down by the banner height
        // converted from device pixels to GUI units. For example, a 50 px banner on a screen twice
        // SCREEN_HEIGHT tall takes 25 units.
        if (AD_AdsManager.IsShowingBannerAds)
        {
            float bannerHeight = MyConst.ADS_BANNER_PIXEL_HEIGHT * ((float)MyConst.SCREEN_HEIGHT / Screen.height);

            float overflow = bannerHeight + tabBoxRect.yMax - MyConst.SCREEN_HEIGHT;
            // If the shifted box would pass the bottom of the screen, the banner allowance is
            // reduced by the overflow, but by no more than 18 units.
            if (overflow > 0f)
            {
                bannerHeight -= Mathf.Min(overflow, 18f);
            }

            tabBoxRect.yMin = bannerHeight;
            // The bottom edge moves down with the banner, less a fixed 43.1 unit allowance, and is
            // capped at 18 units below the screen bottom.
            tabBoxRect.yMax = Mathf.Min(tabBoxRect.yMax + (bannerHeight - 20f - 23.1f), MyConst.SCREEN_HEIGHT + 18f);
        }

        // buttonRect starts as the bottom tab button; the tab loop below moves it upward one
        // button height at a time.
        Rect buttonRect = new Rect(25f, MyConst.SCREEN_HEIGHT - GUIMyButtonBase.TOP_BOTTOM_SPACING - 5f - 142.5f,
            GUIMyButtonBase.BOTTOM_BUTTON_WIDTH, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH);

        float boxWidth = 345f;


        Rect topLeftRect = new Rect(buttonRect);
        // The frame behind the tab column spans six button heights ending at the bottom button,
        // plus a 5 unit margin.
        topLeftRect.yMin = buttonRect.yMax - 6f*buttonRect.height - 5f;
        topLeftRect.yMax += 5f;
        topLeftRect.xMin -= 5f;
        topLeftRect.xMax += 20f;

        AddElement(new GUIMyBox(topLeftRect, string.Empty, "v3_box_outter"));

        // The Highscores box sits right of the tab column with the same vertical span, grown by 10
        // units at the top and the bottom.
        Rect leftBoxRect = new Rect(topLeftRect);
        leftBoxRect.xMin = buttonRect.xMax + 5f;
        leftBoxRect.width = boxWidth;
        leftBoxRect.yMin -= 10f;
        leftBoxRect.yMax += 10f;
        
        AddElement(new GUIMyBoxWithHeading(leftBoxRect, "Highscores", GUIMyBoxWithHeading.Size.BIG));

        Rect rightBoxRect = new Rect();

        // The Top 10 box is 72% as tall as the left box with a width-to-height ratio of 1.415. It
        // is placed 20 units right of the left box and 57.5 units above the screen bottom.
        rightBoxRect.height = leftBoxRect.height * 0.72f;
        rightBoxRect.width = rightBoxRect.height * 1.415f;
        rightBoxRect.x = buttonRect.xMax + boxWidth + 20f;
        rightBoxRect.y = MyConst.SCREEN_HEIGHT - rightBoxRect.height - 10f - 47.5f;

        GUIMyContainer[] tabs = new GUIMyContainer[6];
        GUIMyBoxWithHeading[] bgBoxes = new GUIMyBoxWithHeading[6];

        // Every tab gets its background box before any other content. The boxes are kept in
        // bgBoxes so the server callback can replace the loading text.
        for (int i = 0; i < 6; ++i)
        {
            tabs[i] = new GUIMyContainer();

            bgBoxes[i] = AddRightBoxBackground(tabs[i], rightBoxRect, i);
            bgBoxes[i].m_bodyText = "Loading highscores please wait...";
        }


        // The local tab needs no server data and is complete before the request is made.
        getLocalTab(tabs[0], leftBoxRect, rightBoxRect, isNewRecord, score, tableName);

        // Tabs 0 and 1 use icon styles with empty labels; tabs 2 to 5 show their time spans as
        // text.
        GUIMyTabBox tabBox = new GUIMyTabBox(tabBoxRect, 60f, new string[] { string.Empty, string.Empty, "24h", "7d", "30d", "all" },
            tabs, Color.white, MyConst.NOT_SELECTED_TAB_COLOR_FACTOR);
        tabBox.SetTabButtonStyle(0, "v3_btn_account");
        tabBox.SetTabButtonStyle(1, "v3_btn_community");
        for (int i = 2; i < 6; ++i)
        {
            tabBox.SetTabButtonStyle(i, "v3_btn_toggle_empty");
        }
        // Counting down from index 5 puts tab 5 at the bottom button position and tab 0 five
        // button heights above it.
        for (int i = 5; i >= 0; --i)
        {
            tabBox.SetTabButtonRect(i, buttonRect);
            buttonRect.y -= buttonRect.height;
        }
        AddElement(tabBox);

        // The callback fills the five online tabs; until it does, they show only the loading text
        // in their background boxes.
        WebDatabase.GetScore(parent, tableName, 
        delegate(string serverAnswer)
        {
            // A null answer is shown as a connection problem; any other error answer is shown as
            // received, after a server error notice.
            if (WebDatabase.ResultCodes.IsAnyError(serverAnswer))
            {
                for (int i = 0; i < 6; ++i)
                {
                    if (serverAnswer == null)
                    {
                        bgBoxes[i].m_bodyText = "Could not load highscores!\nPlease check your internet connection!";
                    }
                    else
                    {
                        bgBoxes[i].m_bodyText = "Sorry!\nServer error!\n" + serverAnswer;
                    }
                    bgBoxes[i].m_bodyText = "<color=#f9e484ff>" + bgBoxes[i].m_bodyText + "</color>";
                }
            }
            else
            {
                for (int i = 0; i < 6; ++i)
                {
                    // Clearing the body text removes the loading message before the parsed content
                    // is added.
                    bgBoxes[i].m_bodyText = string.Empty;
                }
                
                // Four fields mean friends are offline: four score lists, for tabs 2 to 5. Six
                // fields mean field 0 holds player data and fields 1 to 5 hold the lists for tabs
                // 1 to 5.
                string[] cutResponse = serverAnswer.Split(';');
                bool isFriendsOffline = cutResponse.Length == 4;
                if (!isFriendsOffline && cutResponse.Length != 6)
                {
                    Debug.LogError("GUIWindowHighscoresPopup: getTab: Format error in " + serverAnswer);
                }

                string[] ranksData = null;
                if (!isFriendsOffline)
                {
                    // Player data has ten '#'-separated values: value 0 is the account name,
                    // values 1 to 4 are passed as the player's score and values 5 to 9 as the rank
                    // for the tabs.
                    ranksData = cutResponse[0].Split('#');
                    if (ranksData.Length != 10)
                    {
                        Debug.LogError("GUIWindowHighscoresPopup: getTab: Format error in " + cutResponse[0] + " (" + serverAnswer + ")");
                    }
                    
                    // With a Facebook login the cached account name is refreshed from the server;
                    // getTab compares it against usernames to highlight the player's own line.
                    if (WebDatabase.IsFacebookLogin)
                    {
                        WebDatabase.UpdateCachedAccountName(ranksData[0]);
                    }
                }
                
                // Without friends data, the friends tab shows a prompt, and the time tabs show
                // their lists with a set-name button instead of a rank.
                if (isFriendsOffline)
                {
                    AddFriendsOfflineTab(tabs[1], leftBoxRect, rightBoxRect, bgBoxes[1]);

                    getTabOffline(tabs[2], leftBoxRect, rightBoxRect, cutResponse[0], 2);

                    getTabOffline(tabs[3], leftBoxRect, rightBoxRect, cutResponse[1], 3);

                    getTabOffline(tabs[4], leftBoxRect, rightBoxRect, cutResponse[2], 4);

                    getTabOffline(tabs[5], leftBoxRect, rightBoxRect, cutResponse[3], 5);
                }
                else
                {
                    getTab(tabs[1], leftBoxRect, rightBoxRect, ranksData[1], ranksData[5], //friends
                        cutResponse[1],
                        isNewRecord, 1);

                    getTab(tabs[2], leftBoxRect, rightBoxRect, ranksData[2], ranksData[6], //1 day
                        cutResponse[2],
                        isNewRecord, 2);

                    getTab(tabs[3], leftBoxRect, rightBoxRect, ranksData[3], ranksData[7], //1 week
                        cutResponse[3],
                        isNewRecord, 3);

                    getTab(tabs[4], leftBoxRect, rightBoxRect, ranksData[4], ranksData[8], //1 month
                        cutResponse[4],
                        isNewRecord, 4);

                    getTab(tabs[5], leftBoxRect, rightBoxRect, ranksData[1], ranksData[9], //all time
                        cutResponse[5],
                        isNewRecord, 5);

                    // The friends tab also gets a button to the friends popup, marked with a star
                    // when the friends list is empty.
                    AddFriendsTabButton(tabs[1], rightBoxRect, cutResponse[1].Length > 0, tableName, isNewRecord);
                }

                // The friends tab is selected first only when friends scores exist; otherwise the
                // 24 hour tab is.
                if (isFriendsOffline || cutResponse[1].Length == 0)
                {
                    tabBox.mSelectedTab = 2;
                }
                else 
                {
                    tabBox.mSelectedTab = 1;
                }
            }
        }
        );

        // The home button is centred on the bottom edge of the left box, one spacing in from its
        // left side. Retry and next buttons follow to its right with 10 unit gaps.
        Rect homeButtonRect = new Rect(0f, 0f, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH);
        homeButtonRect.center = new Vector2(leftBoxRect.xMin + GUIMyButtonBase.TOP_BOTTOM_SPACING + 0.5f * GUIMyButtonBase.BOTTOM_BUTTON_WIDTH, leftBoxRect.yMax);
        AddElement(new GUIMyButton(homeButtonRect, string.Empty,
            delegate()
            {
                parent.SendMessage("OnHighscoresCloseBtn");
            }, true, "v3_btn_home"
        ));

        // Retry and next buttons are added only when the popup is shown in the Game scene.
        if ("Game" == Application.loadedLevelName)
        {
            Rect retryButtonRect = new Rect(homeButtonRect);
            retryButtonRect.x += retryButtonRect.width + 10f;
            AddElement(new GUIMyButton(retryButtonRect, string.Empty,
                delegate()
                {
                    parent.SendMessage("OnHighscoresRestartBtn");
                }, true, "v3_btn_restart"
            ));

            int nextLevelIndex = GUILevelDatabase.Instance.GetNextLevelIndex();
            // -1 hides the next button; -2 keeps it but sends the community levels message instead
            // of the normal continue message.
            if (nextLevelIndex != -1)
            {
                Rect nextButtonRect = new Rect(homeButtonRect);
                nextButtonRect.x += 2f * (nextButtonRect.width + 10f);
                AddElement(new GUIMyButton(nextButtonRect, string.Empty,
                    delegate()
                    {
                        if (-2 != nextLevelIndex)
                        {
                            parent.SendMessage("OnHighscoresContinueBtn");
                        }
                        else
                        {
                            parent.SendMessage("OnHighscoresContinueWithCommunityLevelsBtn");
                        }
                    }, true, "v3_btn_play"
                ));
            }
        }
    }

    public override void Update()
    {
        base.Update();

        // Outside the Game scene, Enter closes the popup. The shared frame number stops a second
        // popup from handling the same key release in the same frame.
        if ("Game" != Application.loadedLevelName)
        {
            bool enterPressed = Input.GetKeyUp(KeyCode.Return) && GUIMyWindowPopupBtnActionBase.s_keyPressedFrameNum != Time.frameCount;
            if (enterPressed)
            {
                GUIMyWindowPopupBtnActionBase.s_keyPressedFrameNum = Time.frameCount;
                m_parent.SendMessage("OnHighscoresCloseBtn");
                // The click sound plays only if the parent has an AudioSource.
                if (m_parent.audio != null)
                {
                    m_parent.audio.PlayOneShot(MyConst.Sounds.BTN_CLICK, 0.5f);
                }
            }
        }

        // A queued ghost starts only once its download reports full progress. Until then a loading
        // popup is shown; it is created once and closed when the download is done.
        if (m_ghostToRun != null)
        {
            if (m_ghostToRun.ReplayDataDownloadProgress == 1f)
            {
                if (m_ghostLoadingPopup != null)
                {
                    m_ghostLoadingPopup.Close();
                    m_ghostLoadingPopup = null;
                }

                // A finished download without replay data drops the ghost without playing it.
                if (m_ghostToRun.ReplayData != null)
                {
                    PlayerReplay.ReplayGhost(m_ghostToRun.ReplayData, m_ghostToRun.Name, m_ghostToRun.Score);
                }
                m_ghostToRun = null;
            }
            else if(m_ghostLoadingPopup == null)
            {
                m_ghostLoadingPopup = UtilityGUI.ShowLoadingPopup(m_parent, this);
            }
        }
    }

    /// <summary>
    /// Queues a ghost for Update to wait on and replay; passing null cancels a pending one.
    /// </summary>
    public void SetGhostToRun(GhostData p_ghostToRun)
    {
        m_ghostToRun = p_ghostToRun;
    }

    /// <summary>
    /// Builds tab 0 from locally stored scores: the player's rank, the ten best local scores and,
    /// when a local replay exists, a replay button.
    /// </summary>
    private void getLocalTab(GUIMyContainer p_container, Rect p_leftBoxRect, Rect p_rightBoxRect, bool p_isNewRecord, int p_score, string p_tableName)
    {
        string rank = "1st";
        {
            GUILevelBase parentLevel = m_parent as GUILevelBase;
            if (parentLevel != null)
            {
                int positionIndex;
                // The rank is the first of ten stored slots whose score equals p_score or for
                // which isBetterScore(localScore, p_score) holds. If no slot matches, the index
                // ends at 10, and without a level parent the rank text stays "1st".
                for (positionIndex = 0; positionIndex < 10; ++positionIndex)
                {
                    int localScore = DB.GetInt(DBVars.LocalScore(p_tableName, positionIndex));
                    if (localScore == p_score || parentLevel.isBetterScore(localScore, p_score))
                    {
                        break;
                    }
                }
                rank = UtilityGUI.FormatRank(positionIndex.ToString());
            }
        }

        AddLeftBoxElements(p_container, p_leftBoxRect, 0, rank, p_isNewRecord, p_score);

        Rect posBoxRect, posRect, scoresBoxRect, setPlayerNameRect;
        GetTop10Rects(p_rightBoxRect, out posBoxRect, out posRect, out scoresBoxRect, out setPlayerNameRect);
        p_container.Add(new GUIMyBox(posBoxRect, string.Empty, "v3_box_inner"));

        p_container.Add(new GUIMyText(posRect, "Best local scores", "v3_score_left"));

        string scoreText;
        GUILevelBase parent = m_parent as GUILevelBase;
        if (parent != null)
        {
            bool isMsInLevel = !GUILevelBase.IsTrickDetectedLevel;

            string tableName = parent.GetHighscoresTableName();

            scoreText = string.Empty;
            // Slots holding -1 are skipped, so the list has one line per stored score.
            for (int i = 0; i < 10; ++i)
            {
                int value = DB.GetInt(DBVars.LocalScore(tableName, i));
                if (value != -1)
                {
                    if (scoreText.Length > 0)
                    {
                        scoreText += "\n";
                    }
                    if (isMsInLevel)
                    {
                        // Time-based levels store milliseconds. 12345 becomes "12.345" when
                        // ToString uses a period separator, and then "12,345".
                        scoreText += (value / 1000f).ToString("0.000").Replace(".", ",");
                    }
                    else
                    {
                        scoreText += UtilityGUI.FormatBigNumber(value);
                    }
                }
            }

            string localReplayFile = DB.GetString(DBVars.LocalReplay(tableName));
            // The replay button needs both a stored replay file name and a replayable level.
            // Clicking it queues a PlayerGhostData for m_tableName, which Update then waits on and
            // plays.
            if (!string.IsNullOrEmpty(localReplayFile) && parent.IsReplayable())
            {
                p_container.Add(new GUIMyButton(setPlayerNameRect, "Replay",
                    delegate()
                    {
                        m_ghostToRun = new PlayerGhostData(m_tableName);
                    }, true, "v3_btn_replay"
                ));
            }
        }
        else
        {
            // Outside a level, the local tab shows the total XP instead of a score list.
            scoreText = UtilityGUI.FormatBigNumber(DB.GetInt(DBVars.XPSum));
        }

        p_container.Add(new GUIMyText(scoresBoxRect, scoreText, "v3_score_right"));
    }

    /// <summary>
    /// Formats the rank and parses the score, using 0 when it is not an integer. It then fills the
    /// left box and builds the list through the shared overload.
    /// </summary>
    private void getTab(GUIMyContainer container, Rect p_leftBoxRect, Rect p_rightBoxRect, string playerScore, string playerRank, string data, bool isNewRecord, int p_index)
    {
        playerRank = UtilityGUI.FormatRank(playerRank);

        int playerScoreInt;
        if (!int.TryParse(playerScore, out playerScoreInt))
        {
            playerScoreInt = 0;
        }

        AddLeftBoxElements(container, p_leftBoxRect, p_index, playerRank, isNewRecord, playerScoreInt);

        getTab(container, p_leftBoxRect, p_rightBoxRect, data, p_index);
    }
    
    /// <summary>
    /// Used for players without a name: the left box offers to set one instead of showing rank and
    /// score.
    /// </summary>
    private void getTabOffline(GUIMyContainer container, Rect p_leftBoxRect, Rect p_rightBoxRect, string data, int p_index)
    {
        AddSetPlayerNameButton(container, p_leftBoxRect);
        getTab(container, p_leftBoxRect, p_rightBoxRect, data, p_index);
    }
    
    /// <summary>
    /// Fills the Top 10 box from '#'-separated username and score pairs; for example,
    /// "anna#900#ben#850" gives two lines. An empty string gives an empty list.
    /// </summary>
    private void getTab(GUIMyContainer container, Rect p_leftBoxRect, Rect p_rightBoxRect, string data, int p_index)
    {
        string[] scoresDataSplit;
        if (data.Length > 0)
        {
            scoresDataSplit = data.Split('#');
        }
        else
        {
            //there aren't any scores (probably offline)
            scoresDataSplit = new string[0];
        }

        //create all body texts
        Rect posBoxRect, posRect, scoresBoxRect, playButtonRect;
        GetTop10Rects(p_rightBoxRect, out posBoxRect, out posRect, out scoresBoxRect, out playButtonRect);
        container.Add(new GUIMyBox(posBoxRect, string.Empty, "v3_box_inner"));

        GUIMyElementBase playButton = null;
        string positions = string.Empty;
        string scores = string.Empty;

        bool isMsInLevel = m_parent is GUILevelBase && !GUILevelBase.IsTrickDetectedLevel;
        for (int x = 0; x < scoresDataSplit.Length; x += 2)
        {
            // Entries containing '?' lose their first two characters. The change is written back
            // into the array, so the replay popup below also gets the shortened names.
            if (scoresDataSplit[x].Contains("?"))
            {
                scoresDataSplit[x] = scoresDataSplit[x].Substring(2);
            }

            //positions
            string username = scoresDataSplit[x];
            string scoreText = scoresDataSplit[x + 1];

            // The player's own line is coloured in both columns, matched against the cached
            // account name.
            if (username == WebDatabase.CachedName)
            {
                positions += "<color=#d03c01ff>";
            }
            positions += username;
            if (username == WebDatabase.CachedName)
            {
                positions += "</color>";
            }
            positions += "\n";

            //scores
            if (username == WebDatabase.CachedName)
            {
                scores += "<color=#d03c01ff>";
            }
            int scoreInt;
            // Scores that are not integers are shown as received.
            if (int.TryParse(scoreText, out scoreInt))
            {
                if (isMsInLevel)
                {
                    scores += (scoreInt / 1000f).ToString("0.000").Replace(".", ",");
                }
                else
                {
                    scores += UtilityGUI.FormatBigNumber(scoreInt);
                }
                    
            }
            else
            {
                scores += scoreText;
            }

            if (username == WebDatabase.CachedName)
            {
                scores += "</color>";
            }
            scores += "\n";

            //replay button for 1st position in a level
            if (m_parent is GUILevelBase && (m_parent as GUILevelBase).IsReplayable() && x == 0)
            {
                GhostData ghost = UtilityGhost.GetGhost(username, int.Parse(scoreText));
                if (ghost != null)
                {
                    playButton = new GUIMyButton(playButtonRect, string.Empty,
                        delegate()
                        {
                            ghost.Download(m_parent);
                            m_ghostToRun = ghost;
                        }, true, "v3_btn_replay"
                    );
                }
            }
        }

        // Every tab in a level gets a replay chooser button centred on the bottom edge of the Top
        // 10 box, and it is handed the parsed list.
        if (m_parent is GUILevelBase)
        {
            Rect replayButtonRect = new Rect(0f, 0f, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH, GUIMyButtonBase.BOTTOM_BUTTON_WIDTH);
            replayButtonRect.center = new Vector2(p_rightBoxRect.center.x, p_rightBoxRect.yMax);
            container.Add(new GUIMyButton(replayButtonRect, string.Empty,
                delegate()
                {
                    new GUIWindowSetReplayPopup((GUILevelBase)m_parent, this, scoresDataSplit);
                }, true, "v3_btn_replay"
            ));
        }
        
        //play button for 1st position level end
        if (playButton != null)
        {
            container.Add(playButton);
        }
        
        //positions text
        container.Add(new GUIMyText(posRect, positions, "v3_score_left"));

        //scores text
        container.Add(new GUIMyText(scoresBoxRect, scores, "v3_score_right"));
    }

    /// <summary>
    /// Fills a tab's left box with a heading, the rank in a large badge, the score with an icon and
    /// a label. Styles and texts depend on the parent's level type.
    /// </summary>
    private void AddLeftBoxElements(GUIMyContainer p_container, Rect p_leftBoxRect, int p_tabIndex, string p_playerRank, bool p_isNewRecord, int p_score)
    {
        //"overall"
        Rect overallRect = new Rect(p_leftBoxRect);
        overallRect.yMin += 59f;
        overallRect.height = 60f;

        // A new record turns the heading into "New <tab> record!" at a smaller size.
        string overallText = p_isNewRecord ? "<size=29>New " + GetLeftBoxName(p_tabIndex) + " record!</size>" : "<size=35>" + GetLeftBoxName(p_tabIndex) + "</size>";
        p_container.Add(new GUIMyText(overallRect, overallText, "v3_popup_text_big_fail"));

        //rank
        float rankSize = 152f;
        Rect rankRect = new Rect(0f, 0f, rankSize, rankSize);
        // The rank badge is 152 units square; its centre is offset by 76 units in y from the box
        // centre.
        rankRect.center = p_leftBoxRect.center - 0.5f * Vector2.up * rankSize;
        p_container.Add(new GUIMyText(rankRect, p_playerRank, "v3_btn_toggle_empty"));

        //score
        float buttonSize = 0.215f * MyConst.Rects.LEVEL_END.height;
        // The score field is 65% of the level-end rect's width and 15% of its height, 30 units
        // below the badge and centred under it. Its left edge is then moved in by half the icon
        // size.
        Rect scoreRect = new Rect(MyConst.Rects.LEVEL_END);
        scoreRect.yMin = rankRect.yMax + 30f;
        scoreRect.height = 0.15f * MyConst.Rects.LEVEL_END.height;
        scoreRect.width *= 0.65f;
        scoreRect.x = rankRect.center.x - scoreRect.width * 0.5f;
        scoreRect.xMin += buttonSize * 0.5f;

        // Race levels show the score as a precise time; other parents show a formatted number.
        string text = (m_parent is GUIRaceLevel) ? UtilityGUI.FormatTimeStringPrecise(p_score) : UtilityGUI.FormatBigNumber(p_score);
        string style = "v3_score_level_end_box_blue";
        if (m_parent is GUITrickLevel || m_parent is GUIRaceLevel)
        {
            style = "v3_score_level_end_box";
        }

        p_container.Add(new GUIMyText(scoreRect, text, style));

        //score icon
        Rect iconRect = new Rect(scoreRect);
        // The icon is a square 21.5% of the level-end height, vertically centred on the score
        // field and overlapping its left edge by half its width.
        iconRect.yMin = scoreRect.center.y - 0.5f * buttonSize;
        iconRect.xMin -= 0.5f * buttonSize;
        iconRect.width = buttonSize;
        iconRect.height = buttonSize;

        string scoreIconStyle = "v3_btn_xp";
        if (m_parent is GUITrickLevel)
        {
            scoreIconStyle = "v3_btn_star";
        }
        if (m_parent is GUIRaceLevel)
        {
            scoreIconStyle = "v3_btn_clock";
        }

        p_container.Add(new GUIMyText(iconRect, string.Empty, scoreIconStyle));

        //second line below score
        Rect scoreNameRect = new Rect(scoreRect);
        // The label starts right of the icon, uses 55% of the score field height and sits 1 unit
        // lower.
        scoreNameRect.xMin = iconRect.xMax;
        scoreNameRect.height *= 0.55f;
        scoreNameRect.y += 1f;

        string scoreName = "experience:";
        if (m_parent is GUIRaceLevel)
        {
            scoreName = "seconds:";
        }
        if (m_parent is GUITrickLevel)
        {
            scoreName = "score:";
        }

        // Levels use an orange label, other parents a blue one.
        string color = "#cf3c00ff";
        if (!(m_parent is GUILevelBase))
        {
            color = "#294766ff";
        }

        p_container.Add(new GUIMyText(scoreNameRect, "<size=21><color=" + color + ">" + scoreName + "</color></size>", "v3_label_middle_left"));
    }

    /// <summary>
    /// Returns the box so its body text can later hold loading, error and prompt messages.
    /// </summary>
    private GUIMyBoxWithHeading AddRightBoxBackground(GUIMyContainer p_container, Rect p_rightBoxRect, int p_tabIndex)
    {
        GUIMyBoxWithHeading textBox = new GUIMyBoxWithHeading(p_rightBoxRect, GetRightBoxName(p_tabIndex), GUIMyBoxWithHeading.Size.BIG);
        p_container.Add(textBox);
        return textBox;
    }

    /// <summary>
    /// Any index other than 0 to 4 yields "all time", and the same holds for the right box names.
    /// </summary>
    private string GetLeftBoxName(int p_tabIndex)
    {
        switch (p_tabIndex)
        {
            case 0: return "local";
            case 1: return "friends";
            case 2: return "24 hours";
            case 3: return "7 days";
            case 4: return "30 days";
            default: return "all time";
        }
    }

    private string GetRightBoxName(int p_tabIndex)
    {
        switch (p_tabIndex)
        {
            case 0: return "Top 10 (local)";
            case 1: return "Top 10 (friends)";
            case 2: return "Top 10 (24 hours)";
            case 3: return "Top 10 (7 days)";
            case 4: return "Top 10 (30 days)";
            default: return "Top 10 (all time)";
        }
    }

	/// <summary>
	/// Puts a prompt text around the left box centre and, 30 units below it, a button that opens
	/// the login window. Only level parents can open it; other parents log an error.
	/// </summary>
	private void AddSetPlayerNameButton(GUIMyContainer container, Rect p_leftBoxRect)
	{
		Rect setPlayerNameRect = new Rect(p_leftBoxRect);
		setPlayerNameRect.yMin = setPlayerNameRect.center.y - 60f;
		setPlayerNameRect.height = 120f;
		setPlayerNameRect.xMin += 5f;
		setPlayerNameRect.xMax -= 5f;

		container.Add(new GUIMyText(setPlayerNameRect, "Set player name and be part of the community!", "v3_popup_text_big_fail"));
		
		Rect setPlayerNameRect2 = new Rect(setPlayerNameRect);
		setPlayerNameRect2.width = 285f;
		setPlayerNameRect2.height = 60f;
		setPlayerNameRect2.center = new Vector2(setPlayerNameRect.center.x, setPlayerNameRect.yMax + 30f);

		container.Add(new GUIMyButton(setPlayerNameRect2, "<size=29>Set Player Name</size>", delegate()
		{
			GUILevelBase parentLevel = m_parent as GUILevelBase;
			if (parentLevel != null)
			{
				parentLevel.ShowLoginWindow();
			}
			else
			{
				Debug.LogError("GUIWindowHighscoresPopup: player name can only be set in level menus!");
			}
		}
		));

		//star icon
		GUIMyIcon starIcon = GUIMyWindowBase.GetIcon(setPlayerNameRect2, true, MyConst.Textures.MF_ICON_STAR, 10f);
		// The star icon is optional; when present, its rect grows by 20 units upward and to the
		// right.
		if (starIcon != null)
		{
			starIcon.rect.yMin -= 20f;
			starIcon.rect.xMax += 20f;
			container.Add(starIcon);
		}
	}

    /// <summary>
    /// The button sits at the bottom left of the Top 10 box. It closes this popup and opens the
    /// friends popup with the same table, record flag and score.
    /// </summary>
    private void AddFriendsTabButton(GUIMyContainer container, Rect p_rightBoxRect, bool hasFriends, string tableName, bool isNewRecord)
    {
        Rect friendsButtonRect = new Rect(p_rightBoxRect);
        friendsButtonRect.height = GUIMyButtonBase.BOTTOM_BUTTON_WIDTH;
        friendsButtonRect.width = GUIMyButtonBase.BOTTOM_BUTTON_WIDTH;
        friendsButtonRect.center = new Vector2(p_rightBoxRect.xMin + GUIMyButtonBase.TOP_BOTTOM_SPACING + 0.5f * GUIMyButtonBase.BOTTOM_BUTTON_WIDTH, p_rightBoxRect.yMax);
        container.Add(new GUIMyButton(friendsButtonRect, string.Empty,
            delegate()
            {
                Close();
                UtilityGUI.ShowFriendsPopup(m_parent, m_parentWindow, tableName, isNewRecord, m_score);
            }, true, "v3_btn_community"
        ));

        // Without friends, a star half the button's height sits in its top right corner.
        if (!hasFriends)
        {
            Rect starRect = new Rect(friendsButtonRect);
            starRect.height *= 0.5f;
            starRect.xMin = starRect.xMax - starRect.height;
            starRect.width = starRect.height;
            container.Add(new GUIMyIcon(starRect, MyConst.Textures.MF_ICON_STAR, 10f));
        }
    }

    /// <summary>
    /// Puts a prompt to get a player name in the friends tab and the set-name button in its left
    /// box.
    /// </summary>
    private void AddFriendsOfflineTab(GUIMyContainer container, Rect p_leftBoxRect, Rect p_rightBoxRect, GUIMyBoxWithHeading p_bgBox)
    {
        p_bgBox.m_bodyText = "<color=#f9e484ff>" +
            "With a player name you can add friends!\n" +
            "See their best scores and their best replays!\n" +
            "GET A PLAYER NAME NOW! :)</color>";
        
        AddSetPlayerNameButton(container, p_leftBoxRect);
    }

    /// <summary>
    /// Receives the button messages and is checked for level type throughout.
    /// </summary>
    private GUIBase m_parent;
    private GUIMyWindowBase m_parentWindow;
    /// <summary>
    /// Ghost waiting for its download; Update polls it while it is not null.
    /// </summary>
    private GhostData m_ghostToRun;
    /// <summary>
    /// Loading popup shown while m_ghostToRun downloads; null when none is shown.
    /// </summary>
    private GUIMyWindowPopupBase m_ghostLoadingPopup;
    private string m_tableName;
    /// <summary>
    /// Score from the constructor, reused for the friends popup.
    /// </summary>
    private int m_score;
}
