/*
 * Draws the settings screens of an immediate-mode Unity GUI: a top settings screen, an audio/video
 * chooser, audio toggles, and video screens for resolution and draw distance. Each method is meant
 * to run during an OnGUI pass. It lays out a window centred on the screen from width_btn,
 * height_btn and height_btn_in and draws its buttons inside. A navigating button plays the select
 * sound, clears iwin and starts SetTimeOut_iwin with the id of the next screen. Audio and
 * draw-distance choices are stored in PlayerPrefs and read again on each call, so their check or
 * cross icons follow the stored value; resolution icons compare the current width and height
 * fields instead.
 */
using UnityEngine;
using System;

public partial class MainManager : MonoBehaviour
{
    #region << Settings >>


    /// <summary>
    /// Top settings screen: a settings entry, a room-choice entry that responds only when online,
    /// and a bottom pair of quit and hidden half-width buttons. The window is width_btn plus ten
    /// percent wide, leaving a 0.05·width_btn margin on each side of a full-width row.
    /// </summary>
    public void OnGUI_Menu_Settings_Main()
    {
        // With width_btn = 200 the container is 220 wide, and full-width buttons start at x = 110
        // - 100 = 10.
        float container_w = width_btn + width_btn * 0.1f, container_h;
        // The height adds a 0.1·height_btn pad at top and bottom, three row heights (two full rows
        // plus the bottom pair), four gaps and an extra half row above the pair. With height_btn =
        // 50 and height_btn_in = 10 that is 5 + 150 + 40 + 25 + 5 = 225.
        container_h = height_btn* 0.1f + height_btn* 3 + height_btn_in * 4 + height_btn/2 + height_btn * 0.1f;

        // All later Rects are relative to this window's top-left corner, which is why the
        // background texture is drawn at (0, 0).
        Rect windowRect = new Rect(Screen.width / 2 - container_w / 2, Screen.height / 2 - container_h / 2, container_w, container_h);
        // Opens the area that offsets and clips every GUI call below; it must be matched by the
        // EndArea at the end of the method.
        GUILayout.BeginArea(windowRect);
        GUI.DrawTexture(new Rect(0, 0, container_w, container_h), TextureMainWindow);

        // Print GUI buttons
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Settings.ToLower(), mgs.ao_btn_startmenu)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(510)); }

        // Check if user is online or not
        if (online)
        {
            // Only when online does the room-choice button navigate. The else branch draws the
            // same label and rect in the ao_btn_startmenu_unactive style and discards the click
            // result, so the button is visible but does nothing.
            if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._ServerChooseRoom.ToLower(), mgs.ao_btn_startmenu)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(612)); }
        } else
            GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._ServerChooseRoom.ToLower(), mgs.ao_btn_startmenu_unactive);

        // Left half of the bottom pair. Its y passes two rows and three gaps plus a half row: 5 +
        // 10 + 50 + 10 + 50 + 10 + 25 = 160 for the sample sizes. It therefore ends at 210,
        // leaving the same 15 below it as the first row has above. Its width of width_btn/2 -
        // height_btn_in/2 (95 here) leaves a gap of height_btn_in before the right half.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn/2, width_btn / 2 - height_btn_in /2, height_btn), lg._Quit.ToLower(), mgs.ao_btn_middle_nopic))
        {
            // As before every StartCoroutine call in this file, iwin is set to 0 first; only the
            // id passed to SetTimeOut_iwin differs between buttons.
            PlaySFXSelect();
            iwin = 0;
            StartCoroutine(SetTimeOut_iwin(1)); //Exit Game
        }
        // hidden button 2/2
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2 + width_btn/2 + height_btn_in/2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            // The right half starts at the left half's x plus width_btn/2 + height_btn_in/2 (115
            // for the samples) and ends at exactly 210, so the pair spans the same width as a full
            // row.
            PlaySFXSelect();
            iwin = 0;
            // In the garage the hidden button passes 702. Otherwise it passes 0 and, unlike any
            // other button in this file, also clears show_menu and calls Switch_OnGUI(true).
            if (pdm.bool_ingarage)
                StartCoroutine(SetTimeOut_iwin(702));
            else
            {
                StartCoroutine(SetTimeOut_iwin(0));
                show_menu = false;
                Switch_OnGUI(true);
            }
        } //hidden button 2/2

        // No branch returns early, so every call reaches this EndArea and balances the BeginArea
        // above.
        GUILayout.EndArea();
    }

    /// <summary>
    /// Audio/video chooser with the same window size and row positions as the top screen: audio
    /// (511) and video (512) fill the full rows, and back replaces quit in the bottom pair.
    /// </summary>
    void OnGUI_Menu_Settings_AudioVideoHeader()
    {
        // This is the same formula as the top screen, so both windows come out identical in size
        // and position.
        float container_w = width_btn + width_btn * 0.1f, container_h;
        container_h = height_btn * 0.1f + height_btn * 3 + height_btn_in * 4 + height_btn / 2 + height_btn * 0.1f;
        Rect windowRect = new Rect(Screen.width / 2 - container_w / 2, Screen.height / 2 - container_h / 2, container_w, container_h);
        GUILayout.BeginArea(windowRect);
        GUI.DrawTexture(new Rect(0, 0, container_w, container_h), TextureMainWindow);

        // Print GUI buttons
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_Audio.ToLower(), mgs.ao_btn_startmenu)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(511)); }
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_Video.ToLower(), mgs.ao_btn_startmenu)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(512)); }
        // Back passes 500, an id no other button in this file uses. The top screen's settings
        // entry passes 510, and so do the back buttons of the audio and video screens.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Back.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            StartCoroutine(SetTimeOut_iwin(500));
        }
        // hidden button 2/2
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            // The same garage test as on the top screen. The hidden button is repeated on all six
            // screens, and only its y changes with the window height.
            if (pdm.bool_ingarage)
                StartCoroutine(SetTimeOut_iwin(702));
            else
            {
                StartCoroutine(SetTimeOut_iwin(0));
                show_menu = false;
                Switch_OnGUI(true);
            }
        } //hidden button 2/2

        GUILayout.EndArea();
    }

    /// <summary>
    /// Audio screen with music and sound-effect toggles, each with a check or cross icon beside its
    /// row, plus back and hidden buttons. The values live under settAudioMusicInt and
    /// settAudioSFXInt.
    /// </summary>
    void OnGUI_Menu_Settings_Audio()
    {
        float container_w = width_btn + width_btn * 0.1f, container_h;
        container_h = height_btn * 0.1f + height_btn * 3 + height_btn_in * 4 + height_btn / 2 + height_btn * 0.1f;
        Rect windowRect = new Rect(Screen.width / 2 - container_w / 2, Screen.height / 2 - container_h / 2, container_w, container_h);
        GUILayout.BeginArea(windowRect);
        GUI.DrawTexture(new Rect(0, 0, container_w, container_h), TextureMainWindow);

        // PlayerPrefs.GetInt returns 0 for a missing key, so before any write the music row reads
        // as off and shows the cross. The value is read before the button, so on the pass where it
        // is clicked the icon below still shows the old value; the next call reads the new one.
        int iReadAudioMusic = PlayerPrefs.GetInt("settAudioMusicInt");
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_Audio_music.ToLower(), mgs.ao_btn_startmenu))
        {
            PlaySFXSelect();
            // 1? make changes
            if (iReadAudioMusic == 1)
            {
                // A stored 1 flips to 0, and the else branch turns every other value (0, missing
                // or out of range) into 1, so a click always leaves the key at 0 or 1.
                PlayerPrefs.SetInt("settAudioMusicInt", 0);
                // The new value goes both to PlayerPrefs and to ManageAudioMusicInScene, so the
                // two always receive the same number.
                ManageAudioMusicInScene(true, 0);
            }
            else
            {
                PlayerPrefs.SetInt("settAudioMusicInt", 1);
                ManageAudioMusicInScene(true, 1);
            }

            // 2? update session
            GetPrefAtt(0);
        }
        // The icon follows the value read at the top: 0 draws ico_cancel and 1 draws ico_ok.
        switch (iReadAudioMusic)
        {
            // The icon is a square of height_btn/3.2 (15.625 for height_btn = 50) at x = width_btn
            // - Screen.width/52, centred on the row: 15 + 25 - 7.8 ≈ 32.2 for the first row. On a
            // 1040-pixel-wide screen x is 200 - 20 = 180, inside the row that ends at 210.
            case 0: GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                break;
            case 1: GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
                break;
            default:
                // Any other stored number draws no icon and is overwritten with 1, so the next
                // call shows the check. This path calls neither ManageAudioMusicInScene nor
                // GetPrefAtt.
                PlayerPrefs.SetInt("settAudioMusicInt", 1);
                break;
        }

        // Same toggle pattern for sound effects, with the same missing-key, stale-icon and
        // out-of-range behaviour as the music row.
        int iReadAudio = PlayerPrefs.GetInt("settAudioSFXInt");
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_Audio_sfx.ToLower(), mgs.ao_btn_startmenu))
                {
                    PlaySFXSelect();
                    // 1? make changes
                    if (iReadAudio == 1)
                    {
                        PlayerPrefs.SetInt("settAudioSFXInt", 0);
                        ManageAudioSFXInScene(true, 0);
                        // Turning sound effects off also disables the thrust AudioSource on
                        // pmc.go_thrust directly, besides calling ManageAudioSFXInScene.
                        pmc.go_thrust.audio.enabled = false;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("settAudioSFXInt", 1);
                        ManageAudioSFXInScene(true, 1);
                        pmc.go_thrust.audio.enabled = true;
                        // Re-enabling sets the thrust pitch from the current speed as curSpeed /
                        // 2.7 + audio_pitch_thrust_default, so curSpeed 5.4 with a default of 1
                        // gives pitch 3.
                        pmc.go_thrust.audio.pitch = pmc.curSpeed / 2.7f + pmc.audio_pitch_thrust_default;

                    }

                    // 2? update session
                    GetPrefAtt(0);
                }
                // Print currentState
                switch (iReadAudio)
                {
                    // The icon y adds one row and one gap to the first row's offset, matching the
                    // second button's rect.
                    case 0: GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                        break;
                    case 1: GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
                        break;
                    default:
                        PlayerPrefs.SetInt("settAudioSFXInt", 1);
                        break;
                }
        

        // Back passes 510, the same id as the top screen's settings entry.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Back.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            StartCoroutine(SetTimeOut_iwin(510));
        }
        // hidden button 2/2
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            if (pdm.bool_ingarage)
                StartCoroutine(SetTimeOut_iwin(702));
            else
            {
                StartCoroutine(SetTimeOut_iwin(0));
                show_menu = false;
                Switch_OnGUI(true);
            }
        } //hidden button 2/2

        GUILayout.EndArea();
    }

    /// <summary>
    /// Video screen: resolution (514) and draw distance (513) in the first two rows. The window is
    /// sized for four rows, so its bottom pair sits where it does on the resolution and distance
    /// screens, which need three full rows.
    /// </summary>
    void OnGUI_Menu_Settings_Video()
    {
        float container_w = width_btn + width_btn * 0.1f, container_h;
        // This has one more row and one more gap than the audio screens: 5 + 200 + 50 + 25 + 5 =
        // 285 for height_btn 50 and height_btn_in 10.
        container_h = height_btn * 0.1f + height_btn * 4 + height_btn_in * 5 + height_btn / 2 + height_btn * 0.1f;
        Rect windowRect = new Rect(Screen.width / 2 - container_w / 2, Screen.height / 2 - container_h / 2, container_w, container_h);
        GUILayout.BeginArea(windowRect);
        GUI.DrawTexture(new Rect(0, 0, container_w, container_h), TextureMainWindow);

        // Both entries only navigate; nothing in PlayerPrefs changes on this screen.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_Resolution.ToLower(), mgs.ao_btn_startmenu)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(514)); }
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_Distance.ToLower(), mgs.ao_btn_startmenu)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
        // The pair starts below three rows and four gaps plus a half row, 5 + 40 + 150 + 25 = 220
        // for the sample sizes, so the third row slot stays empty here. It ends at 270 with 15 to
        // spare in the 285-high window.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in +height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Back.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            // Back passes 510, like the audio screen's back button.
            StartCoroutine(SetTimeOut_iwin(510));
        }
        // hidden button 2/2
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            // The hidden button's y uses the four-row offset, matching the back button beside it.
            PlaySFXSelect();
            iwin = 0;
            if (pdm.bool_ingarage)
                StartCoroutine(SetTimeOut_iwin(702));
            else
            {
                StartCoroutine(SetTimeOut_iwin(0));
                show_menu = false;
                Switch_OnGUI(true);
            }
        } //hidden button 2/2

        GUILayout.EndArea();
    }
    /// <summary>
    /// Resolution screen: a low and a normal choice. Each applies its width and height through
    /// SetResolutionGame, and the row that equals the current size is marked with ico_ok.
    /// </summary>
    void OnGUI_Menu_Settings_Video_Resolution()
    {
        float container_w = width_btn + width_btn * 0.1f, container_h;
        container_h = height_btn * 0.1f + height_btn * 4 + height_btn_in * 5 + height_btn / 2 + height_btn * 0.1f;
        Rect windowRect = new Rect(Screen.width / 2 - container_w / 2, Screen.height / 2 - container_h / 2, container_w, container_h);
        GUILayout.BeginArea(windowRect);
        GUI.DrawTexture(new Rect(0, 0, container_w, container_h), TextureMainWindow);

        // Checkif low resolution is less than default, to avoid expection if player has a really old monitor
        if (sett_video_resolution_width_default > sett_video_resolution_width_low && sett_video_resolution_height_default > sett_video_resolution_height_low)
        {
            // Choosing low applies the low pair, calls GetPrefAtt(0), then passes 514, the same id
            // as the video screen's resolution button.
            if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_Video_low.ToLower(), mgs.ao_btn_startmenu)) { SetResolutionGame(sett_video_resolution_width_low, sett_video_resolution_height_low, true); GetPrefAtt(0); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(514)); }
            // A row counts as current only when both width and height match. With low 1280×720 and
            // current 1280×1024, the low row shows the cross.
            if (sett_video_resolution_width_current == sett_video_resolution_width_low && sett_video_resolution_height_current == sett_video_resolution_height_low)
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
            else
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);

            // Normal applies the default pair through the same sequence as low.
            if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_Video_normal.ToLower(), mgs.ao_btn_startmenu)) { SetResolutionGame(sett_video_resolution_width_default, sett_video_resolution_height_default, true); GetPrefAtt(0); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(514)); }
            if (sett_video_resolution_width_current == sett_video_resolution_width_default && sett_video_resolution_height_current == sett_video_resolution_height_default)
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
            else
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
        }
        else // Only the default resolution can be chosen
        {
            // This branch is reached when default is not larger than low in both dimensions, for
            // example both 1280×720. Low is then drawn in the inactive style with its click
            // ignored, and its row gets no icon.
            GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_Video_low.ToLower(), mgs.ao_btn_startmenu_unactive);

            // The normal button and its icon are the same as in the branch above.
            if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_Video_normal.ToLower(), mgs.ao_btn_startmenu)) { SetResolutionGame(sett_video_resolution_width_default, sett_video_resolution_height_default, true); GetPrefAtt(0); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(514)); }
            if (sett_video_resolution_width_current == sett_video_resolution_width_default && sett_video_resolution_height_current == sett_video_resolution_height_default)
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
            else
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
        }
        
        // Back passes 512, the id the audio/video chooser uses for its video entry.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Back.ToLower(), mgs.ao_btn_middle_nopic)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(512)); }
        
        // hidden button 2/2
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            if (pdm.bool_ingarage)
                StartCoroutine(SetTimeOut_iwin(702));
            else
            {
                StartCoroutine(SetTimeOut_iwin(0));
                show_menu = false;
                Switch_OnGUI(true);
            }
        } //hidden button 2/2
        GUILayout.EndArea();
    }
    
    /// <summary>
    /// Draw-distance screen with three levels stored as 1, 2 and 3 under settVideoInt. The switch
    /// chooses which row gets ico_ok; the other two get ico_cancel.
    /// </summary>
    void OnGUI_Menu_Settings_Video_Distance()
    {
        float container_w = width_btn + width_btn * 0.1f, container_h;
        container_h = height_btn * 0.1f + height_btn * 4 + height_btn_in * 5 + height_btn / 2 + height_btn * 0.1f;
        Rect windowRect = new Rect(Screen.width / 2 - container_w / 2, Screen.height / 2 - container_h / 2, container_w, container_h);
        GUILayout.BeginArea(windowRect);
        GUI.DrawTexture(new Rect(0, 0, container_w, container_h), TextureMainWindow);

        // A missing key reads as 0. Since the switch has no default, 0 or any value outside 1–3
        // draws none of the three level buttons or icons, and only back and hidden appear.
        int iReadVideo = PlayerPrefs.GetInt("settVideoInt");
        switch (iReadVideo)
        {
            case 1:
                // Each level button writes its number and calls GetPrefAtt(0). It then hands the
                // field settVideoInt, not the literal, to ManageVideoSett with user_nameRoom, and
                // passes 513, the id of the video screen's distance entry. Clicking the current
                // level repeats all of this with the same value.
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_LowDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 1); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_NormalDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 2); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                // The third row's y is two rows and two gaps below the first: 15 + 60 + 60 = 135
                // for the sample sizes.
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in  + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_HighDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 3); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                // Each icon uses the same vertical offset as its button, so row n's icon is
                // centred on row n.
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                break;
            // Cases 2 and 3 repeat the same three buttons unchanged; only the position of ico_ok
            // among the three icons moves.
            case 2:
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_LowDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 1); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_NormalDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 2); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_HighDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 3); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                break;
            case 3:
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn), lg._Sett_LowDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 1); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_NormalDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 2); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in, width_btn, height_btn), lg._Sett_HighDrawDistance.ToLower(), mgs.ao_btn_startmenu)) { PlayerPrefs.SetInt("settVideoInt", 3); GetPrefAtt(0); ManageVideoSett(user_nameRoom, settVideoInt); PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(513)); }
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_cancel);
                GUI.DrawTexture(new Rect(width_btn - Screen.width / 52f, (height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in) + height_btn / 2 - (height_btn / 3.2f) / 2, height_btn / 3.2f, height_btn / 3.2f), ico_ok);
                break;
        }

        // Back passes 512, as on the resolution screen.
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Back.ToLower(), mgs.ao_btn_middle_nopic)) { PlaySFXSelect(); iwin = 0; StartCoroutine(SetTimeOut_iwin(512)); }
        // hidden button 2/2
        if (GUI.Button(new Rect(windowRect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2, height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn + height_btn_in + height_btn / 2, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            // Same garage branch as the other hidden buttons, at the four-row y.
            if (pdm.bool_ingarage)
                StartCoroutine(SetTimeOut_iwin(702));
            else
            {
                StartCoroutine(SetTimeOut_iwin(0));
                show_menu = false;
                Switch_OnGUI(true);
            }
        } //hidden button 2/2
        // With no early return in the method, each call balances its BeginArea here.
        GUILayout.EndArea();
    }
    #endregion
}
