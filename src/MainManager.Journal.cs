/*
 * Draws the in-game mission journal with Unity's immediate-mode GUI, so every method here repaints
 * its window on each OnGUI pass and reacts to clicks in the same call. There are two list windows
 * showing four mission buttons with their names and star ratings, one as a 2x2 grid and one as a
 * single row, plus a detail window for each mission. Buttons move between windows by zeroing iwin
 * and passing the next window number to SetTimeOut_iwin: 410 to 413 for the details, 401 back to
 * the list, 0 on hide. Star ratings compare a completion count against a Hashtable of seven int
 * thresholds (keys 0 to 6). The same relative test also drives the difficulty stored by
 * Calc_Miss_MX_Diff when a mission is accepted. sm.typeMission is the shared state read
 * throughout: 1, 2 or 3, 4 and 5 select the highlighted button, the accepted or not-accepted
 * layout, and the warning from Fnc_GetNoteMissionEnd.
 */
using UnityEngine;
using System.Collections;

public partial class MainManager : MonoBehaviour
{
    /// <summary>
    /// List window with the four missions in a 2x2 grid: numbers 1 and 2 on the first row, 3 and 4
    /// on the second, each with its name and a row of six stars inside the button. A hide button
    /// sits underneath.
    /// </summary>
    public void OnGUI_Journal_Main_Missions_2()
    {
        // The window is 1.1 times width_btn wide, which leaves 0.05*width_btn on each side. Every
        // element is placed from the content column that starts at _rect.width/2 - width_btn/2.
        float _width = width_btn + width_btn * 0.1f;
        // The height stacks, top to bottom: a 0.1*height_btn margin, inset, header (height_btn/2),
        // inset, first button row, inset, second button row, inset, hide button, inset, and a
        // 0.1*height_btn margin. The y values below add up the same terms to reach each band.
        float _height = height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num + height_btn_in + _height_btn_num + height_btn_in + height_btn + height_btn_in + height_btn * 0.1f;
        // Centres the window on screen. With a 1920-wide screen and _width 440, x is 960 - 220 =
        // 740.
        Rect _rect = new Rect(Screen.width / 2 - _width / 2, Screen.height / 2 - _height / 2, _width, _height);

        // Inside the area all rects are relative to _rect, which is why the background starts at
        // (0,0). The matching EndArea closes it at the end of the method.
        GUILayout.BeginArea(_rect);

        GUI.DrawTexture(new Rect(0, 0, _width, _height), TextureMainWindow);
        // The header spans the content column at half button height, below the top margin and one
        // inset.
        GUI.Label(new Rect(_rect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn / 2), lg._Miss_JournalOfMissions.ToLower(), mgs.ao_str_ingame_winheader);

        // Each mission button is drawn in one of two branches that differ only in style. The
        // _active style marks the mission currently running, and a click does the same thing in
        // both.
        if (sm.typeMission != 1)
        {
            // Multiplier 0 puts this button in the first column. Each column step is one button
            // width plus the gap _width_in_btn_num.
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                    _width_btn_num, _height_btn_num), "1", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                // iwin is cleared at once and the detail window number is handed to the coroutine,
                // not assigned directly.
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(410));
            }
        }
        else {
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                    _width_btn_num, _height_btn_num), "1", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(410));
            }
        }

        // Types 2 and 3 both count as the duel, so button 2 is highlighted for either.
        if (sm.typeMission != 2 && sm.typeMission != 3)
        {
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                    _width_btn_num, _height_btn_num), "2", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(411));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "2", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(411));
            }
        }

        // Button 3 goes back to column 0 but moves down one row: the y adds _height_btn_num plus
        // an inset.
        if (sm.typeMission != 4)
        {
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num + height_btn_in,
                    _width_btn_num, _height_btn_num), "3", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(412));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num + height_btn_in,
                    _width_btn_num, _height_btn_num), "3", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(412));
            }
        }

        // Button 4 is column 1 on the second row, and is highlighted only while type 5 runs.
        if (sm.typeMission != 5)
        {
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num + height_btn_in,
                    _width_btn_num, _height_btn_num), "4", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(413));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num + height_btn_in,
                    _width_btn_num, _height_btn_num), "4", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(413));
            }
        }

        // Names are drawn after the buttons so they appear over the button faces, _hgt/2 below
        // each button's top edge, one per grid cell.
        GUI.Label(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2,
                    _width_btn_num, _hgt), lg._Mission_Name_Killer.ToLower(), mgs.ao_str_ingame_settstring_s2_default);
        GUI.Label(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2,
                    _width_btn_num, _hgt), lg._Mission_Name_Duel.ToLower(), mgs.ao_str_ingame_settstring_s2_default);

        // The second row of names adds the same _height_btn_num + height_btn_in row step that the
        // buttons use.
        GUI.Label(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2 + _height_btn_num + height_btn_in,
                    _width_btn_num, _hgt), lg._Mission_Name_M4.ToLower(), mgs.ao_str_ingame_settstring_s2_default);
        GUI.Label(new Rect(
                    _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                    height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2 + _height_btn_num + height_btn_in,
                    _width_btn_num, _hgt), lg._Mission_Name_M5.ToLower(), mgs.ao_str_ingame_settstring_s2_default);

        // Centres six stars in a button cell: (w - 5s)/2 - s/2 equals (w - 6s)/2. With
        // _width_btn_num 200 and starside 20, x is 40 + 0, and the stars span 40 to 160 of the
        // cell.
        float _base_x = _rect.width / 2 - width_btn / 2 + (_width_btn_num - (starside * 5)) / 2 - (starside / 2);
        // The stars sit in the bottom starside of the first-row buttons: button top +
        // _height_btn_num - starside.
        float _base_y = height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num - starside * 1;

        // The fourth argument is the grid column (0 or 1). Each call pairs a completion count with
        // its own threshold table.
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y, userMissionCompletedKiller, 0, _width_in_btn_num, gp.miss_killer_desc_ht);
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y, userMissionCompletedDuel, 1, _width_in_btn_num, gp.miss_duel_desc_ht);

        // The second-row stars reuse _base_x and shift _base_y by one row step.
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y + _height_btn_num + height_btn_in, userMissionCompleted_M4, 0, _width_in_btn_num, gp.miss_M4_desc_ht);
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y + _height_btn_num + height_btn_in, userMissionCompleted_M5, 1, _width_in_btn_num, gp.miss_M5_desc_ht);

        // The hide button fills the content column below both rows.
        if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _height_btn_num + height_btn_in + _height_btn_num + height_btn_in, width_btn, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_startmenu))
        {
            PlaySFXSelect();
            iwin = 0;
            // Unlike the mission buttons, hide passes 0 to the coroutine, clears show_menu and
            // calls Switch_OnGUI(true).
            StartCoroutine(SetTimeOut_iwin(0));
            show_menu = false;
            Switch_OnGUI(true);
        }

        // Closes the area opened by BeginArea. If anything between them throws, such as unboxing a
        // threshold, this line is not reached for that frame.
        GUILayout.EndArea();
    }

    /// <summary>
    /// List window with the four missions in one row, numbered 1 to 4 from left to right. Names and
    /// stars sit inside each button, with a hide button below.
    /// </summary>
    public void OnGUI_Journal_Main_Missions()
    {
        float _width = width_btn + width_btn * 0.1f;
        // Sums to the 0.1*height_btn margins, a header of height_btn/2, two bands of height_btn
        // (the button row and the hide button) and four insets.
        float _height = height_btn * 0.1f + height_btn * 2 + height_btn_in * 3 + height_btn / 2 + height_btn * 0.1f + height_btn_in;
        Rect _rect = new Rect(Screen.width / 2 - _width / 2, Screen.height / 2 - _height / 2, _width, _height);

        GUILayout.BeginArea(_rect);

        GUI.DrawTexture(new Rect(0, 0, _width, _height), TextureMainWindow);
        GUI.Label(new Rect(_rect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn / 2), lg._Miss_JournalOfMissions.ToLower(), mgs.ao_str_ingame_winheader);

        if (sm.typeMission != 1)
        {
            // All four buttons share one y and differ only in column multipliers 0 to 3.
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "1", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(410));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "1", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(410));
            }
        }

        if (sm.typeMission != 2 && sm.typeMission != 3)
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "2", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(411));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "2", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(411));
            }
        }

        // Column 2 holds mission 3, which is highlighted while type 4 runs.
        if (sm.typeMission != 4)
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 2,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "3", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(412));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 2,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "3", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(412));
            }
        }

        if (sm.typeMission != 5)
        {
            // Column 3 holds mission 4, which is highlighted while type 5 runs.
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 3,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "4", mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(413));
            }
        }
        else
        {
            if (GUI.Button(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 3,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in,
                        _width_btn_num, _height_btn_num), "4", mgs.ao_btn_middle_nopic_active))
            {
                PlaySFXSelect();
                iwin = 0;
                StartCoroutine(SetTimeOut_iwin(413));
            }
        }

        // Names use the _s_default style here, while the grid window uses _s2_default.
        GUI.Label(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 0,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2,
                        _width_btn_num, _hgt), lg._Mission_Name_Killer.ToLower(), mgs.ao_str_ingame_settstring_s_default);
        GUI.Label(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 1,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2,
                        _width_btn_num, _hgt), lg._Mission_Name_Duel.ToLower(), mgs.ao_str_ingame_settstring_s_default);
        GUI.Label(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 2,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2,
                        _width_btn_num, _hgt), lg._Mission_Name_M4.ToLower(), mgs.ao_str_ingame_settstring_s_default);
        GUI.Label(new Rect(
                        _rect.width / 2 - width_btn / 2 + (_width_btn_num + _width_in_btn_num) * 3,
                        height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2,
                        _width_btn_num, _hgt), lg._Mission_Name_M5.ToLower(), mgs.ao_str_ingame_settstring_s_default);

        // Unlike the grid window, stars start at the left edge of each cell rather than being
        // centred.
        float _base_x = _rect.width / 2 - width_btn / 2;
        // Places the stars two starside above the bottom of the button, after shifting down by
        // _hgt/2 like the labels.
        float _base_y = height_btn * 0.1f + height_btn_in + height_btn / 2 + height_btn_in + _hgt / 2 + _height_btn_num - starside - starside;

        // Column indices 0 to 3 match the button columns, so each star row lands under its own
        // button.
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y, userMissionCompletedKiller, 0, _width_in_btn_num, gp.miss_killer_desc_ht);
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y, userMissionCompletedDuel, 1, _width_in_btn_num, gp.miss_duel_desc_ht);
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y, userMissionCompleted_M4, 2, _width_in_btn_num, gp.miss_M4_desc_ht);
        Fnc_MissionsMain_Draw_Star(_base_x, _base_y, userMissionCompleted_M5, 3, _width_in_btn_num, gp.miss_M5_desc_ht);

        // The hide button's y reserves a full height_btn for the button row whatever
        // _height_btn_num is.
        if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                height_btn * 0.1f + height_btn_in + height_btn + height_btn_in + height_btn / 2 + height_btn_in, width_btn, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_startmenu))
        {
            PlaySFXSelect();
            iwin = 0;
            StartCoroutine(SetTimeOut_iwin(0));
            show_menu = false;
            Switch_OnGUI(true);
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// Draws six stars for one mission. _column selects the column: each column is offset by the
    /// button width plus _temp_width_in, and each star by starside.
    /// </summary>
    public void Fnc_MissionsMain_Draw_Star(float _base_x, float _base_y, int _completed, int _column, float _temp_width_in, Hashtable _thresholds)
    {
        // Index 1 to 6 reads keys 0 to 6: key 0 is the base, and key index-1 is used in the
        // half-star test.
        for (int index = 1; index <= 6; index++)
        {
            // Each threshold is taken relative to _thresholds[0], so a full star at position index needs
            // _completed >= _thresholds[index] - _thresholds[0]. Keys 0 to 6 must hold boxed ints; a missing key or
            // another boxed type makes the (int) unboxing throw, and the whole window stops
            // drawing for that frame.
            int diff = _completed - ((int)_thresholds[index] - (int)_thresholds[0]);
            // Base stars
            if (diff >= 0)
            {
                // x = column offset + (index-1) stars. With _width_btn_num 200, _temp_width_in 10,
                // column 1 and starside 20, star 3 sits at _base_x + 210 + 40.
                GUI.DrawTexture(new Rect(_base_x + (_width_btn_num + _temp_width_in) * _column + starside * (index - 1), _base_y, starside, starside), star_texture2d);
            }
            else
            {
                // The half-star test uses the midpoint of the absolute values _thresholds[index-1] and
                // _thresholds[index], without subtracting _thresholds[0]. Example with _thresholds[0]=0, _thresholds[1]=10,
                // _thresholds[2]=20 and _completed=15: star 1 is full (15-10 >= 0); star 2 is not full (15-20 <
                // 0) but is half because 15 >= (10+20)/2 = 15. Integer division rounds the
                // midpoint down.
                diff = ((int)_thresholds[index] + (int)_thresholds[index - 1]) / 2;
                if (_completed >= diff)
                {
                    GUI.DrawTexture(new Rect(_base_x + (_width_btn_num + _temp_width_in) * _column + starside * (index - 1), _base_y, starside, starside), star_half_texture2d);
                }
                else
                {
                    // An empty star is drawn when the count is below both the relative full
                    // threshold and the midpoint, so all six positions are always drawn.
                    GUI.DrawTexture(new Rect(_base_x + (_width_btn_num + _temp_width_in) * _column + starside * (index - 1), _base_y, starside, starside), star_empty_texture2d);
                }
            }
        }
    }

    /// <summary>
    /// Stores in miss_mx_level_difficult the number of leading full stars, 0 to 6, for _completed.
    /// With thresholds 0, 10, 20 and _completed 15: index 1 gives 5 &gt;= 0 and sets 1, index 2
    /// gives -5 and sets 1, then the loop stops. A count past every threshold leaves 6.
    /// </summary>
    public void Calc_Miss_MX_Diff(int _completed, Hashtable _thresholds)
    {
        for (int index = 1; index <= 6; index++)
        {
            // Uses the same relative threshold as the drawers, so the count matches the number of
            // full stars shown for the same _completed and table.
            int diff = _completed - ((int)_thresholds[index] - (int)_thresholds[0]);
            if (diff >= 0)
            {
                // While stars are full the level tracks the current index, so a run through all
                // six ends at 6.
                miss_mx_level_difficult = index;
            }
            else
            {
                miss_mx_level_difficult = index - 1;
                if (miss_mx_level_difficult < 0) miss_mx_level_difficult = 0;
                // Stops at the first unmet threshold, so later thresholds are never compared even
                // if the table is not ascending.
                break;
            }
        }
    }
    /// <summary>
    /// Draws the six difficulty stars for a detail window and, as a side effect, writes
    /// ai_level_difficult on each frame it runs. Its full and half tests match
    /// Fnc_MissionsMain_Draw_Star.
    /// </summary>
    public void Fnc_MissionInfo_Draw_Star(float _base_x, float _base_y, int _completed, Hashtable _thresholds)
    {
        for (int index = 1; index <= 6; index++)
        {
            int diff = _completed - ((int)_thresholds[index] - (int)_thresholds[0]);
            // Base stars
            if (diff >= 0)
            {
                // Stars start one starside right of the value column (index + 0 with index from 1)
                // and sit _hgt*3 below _base_y, on the difficulty label's row.
                GUI.DrawTexture(new Rect(_base_x + width_btn / 2 + _hgt / 2 + starside * (index + 0), _base_y + _hgt * 3, starside, starside), star_texture2d);
                // Each full star sets the level to (index-1)*2, so one full star gives 0 and six
                // full stars give 10.
                ai_level_difficult = (index - 1) * 2;
            }
            else
            {
                diff = ((int)_thresholds[index] + (int)_thresholds[index - 1]) / 2;
                if (_completed >= diff)
                {
                    GUI.DrawTexture(new Rect(_base_x + width_btn / 2 + _hgt / 2 + starside * (index + 0), _base_y + _hgt * 3, starside, starside), star_half_texture2d);
                    // A half star adds one, so with the 0/10/20 table and 15 completed the loop
                    // sets 0 at star 1, then 3 at star 2.
                    ai_level_difficult = (index - 1) * 2 + 1;
                }
                else
                {
                    // Empty stars leave ai_level_difficult untouched, so the last full or half
                    // star drawn decides its value.
                    GUI.DrawTexture(new Rect(_base_x + width_btn / 2 + _hgt / 2 + starside * (index + 0), _base_y + _hgt * 3, starside, starside), star_empty_texture2d);
                }
            }
        }
    }

    /// <summary>
    /// Detail window for mission 1, drawn directly rather than through OnGUI_Journal_Mission. It
    /// adds a second condition, sm.mission1_act, to the decline button and a third status row.
    /// </summary>
    public void OnGUI_Journal_Mission_Killer()
    {
        string _temp;
        // The count is clamped to gp.miss_killer_desc_ht[6] only for the "x of max" title text. The star drawing
        // below still receives the unclamped userMissionCompletedKiller, so values past the last
        // threshold still show all six stars.
        int _completedShown = userMissionCompletedKiller;
        if (_completedShown > (int)gp.miss_killer_desc_ht[6])
        {
            _completedShown = (int)gp.miss_killer_desc_ht[6];
        }

        float _width = width_btn + width_btn * 0.1f;
        // Same height sum as OnGUI_Journal_Mission: header, an info panel of three button heights
        // plus insets and three _hgt, the bottom button row and margins.
        float _height = height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + height_btn + height_btn_in + height_btn * 0.1f + _hgt * 3;
        Rect _rect = new Rect(Screen.width / 2 - _width / 2, Screen.height / 2 - _height / 2, _width, _height);

        GUILayout.BeginArea(_rect);

        GUI.DrawTexture(new Rect(0, 0, _width, _height), TextureMainWindow);
        // The info panel is inset by _hgt on both sides and spans from below the header to above
        // the bottom button row.
        GUI.DrawTexture(new Rect(_hgt, height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in, _rect.width - _hgt * 2, height_btn_in + height_btn * 3 + height_btn_in * 2 + _hgt * 3), infoBackground);
        GUI.Label(new Rect(_rect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn / 2), lg._Miss_JournalOfMissions.ToLower(), mgs.ao_str_ingame_winheader);

        float _base_x = _rect.width / 2 - width_btn / 2;
        float _base_y = height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + _hgt;
        // Builds a title of the form "name (shown of max)", with max read from key 6.
        _temp = lg._Mission + " " + lg._Mission_Name_Killer + " (" + _completedShown + " " + lg._Mission_str_of + " " + gp.miss_killer_desc_ht[6] + ")";

        GUI.Label(new Rect(_base_x, _base_y, width_btn, _hgt), _temp, mgs.ao_str_ingame_missstring_title);


        _temp = lg._Mission_Killer_Description;
        // The description gets two _hgt lines starting one _hgt below the title.
        GUI.Label(new Rect(_base_x,
                            _base_y + _hgt * 1, width_btn, _hgt * 2), _temp, mgs.ao_str_ingame_missstring_desc);
        // Moving _base_y down one _hgt makes every "_hgt * 3" offset below land under the
        // description.
        _base_y += _hgt;

        _temp = lg._Miss_TheDifficultyOfTheMission;
        // The right-aligned difficulty label fills the left half minus _hgt/2, and the stars start
        // in the right half.
        GUI.Label(new Rect(_base_x + 0,
                            _base_y + _hgt * 3, width_btn / 2 - _hgt / 2, starside), _temp, mgs.ao_str_ingame_missstring_s_right);
        Fnc_MissionInfo_Draw_Star(_base_x, _base_y, userMissionCompletedKiller, gp.miss_killer_desc_ht);

        // The mission-end warning only appears when another mission is running. It sits three _hgt
        // below the status line, under the target rows.
        _temp = Fnc_GetNoteMissionEnd(1); if (_temp.Length > 0) { GUI.Label(new Rect(_base_x + 0, _base_y + _hgt * 3 + starside + _hgt + _hgt + _hgt + _hgt * 0, width_btn, _hgt * 2), _temp, mgs.ao_str_ingame_missstring_s); }

        // Accepted layout: a status line plus "targets" and "destroyed" rows, each a right-aligned
        // label on the left and a left-aligned value on the right, _hgt apart.
        if (sm.typeMission == 1)
        {
            _temp = lg._Miss_TheCurrentStatusOfTheMission + ": ";
            GUI.Label(new Rect(_base_x + 0,
                                _base_y + _hgt * 3 + starside + 0 * _hgt, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_right);
            _temp = lg._Miss_HasBeenAccepted;
            GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                _base_y + _hgt * 3 + starside + 0 * _hgt, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_left);
            _temp = lg._Miss_ThereAre + " " + lg._Miss_Targets + ": ";
            GUI.Label(new Rect(_base_x + 0,
                                _base_y + _hgt * 3 + starside + 1 * _hgt, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_right);
            _temp = sm.mission1_completed_max.ToString();
            GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                _base_y + _hgt * 3 + starside + 1 * _hgt, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_left);
            _temp = lg._Miss_Destroyed + " " + lg._Miss_Targets + ": ";
            GUI.Label(new Rect(_base_x + 0,
                                _base_y + _hgt * 3 + starside + 2 * _hgt, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_right);
            _temp = sm.mission1_completed.ToString();
            GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                _base_y + _hgt * 3 + starside + 2 * _hgt, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_left);
            // The result is discarded, so this disabled-style "accepted" button does nothing when
            // pressed.
            GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2, height_btn), lg._Mission_Accepted.ToLower(), mgs.ao_btn_middle_nopic_unactive);
        }
        else
        {
            _temp = lg._Miss_TheCurrentStatusOfTheMission + ": ";
            GUI.Label(new Rect(_base_x + 0,
                                _base_y + _hgt * 3 + starside, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_right);
            _temp = lg._Miss_HasNotBeenAccepted;
            GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                _base_y + _hgt * 3 + starside, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_left);
            // Accepting closes the menu first, then records the difficulty from the current count,
            // switches the mission to type 1 and shows the start message for 3 seconds.
            if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                            height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2, height_btn), lg._Mission_Accept.ToLower(), mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                show_menu = false;
                Switch_OnGUI(true);
                Calc_Miss_MX_Diff(userMissionCompletedKiller, gp.miss_killer_desc_ht);
                sm.Fnc_Switch_typeMission(1);
                MissionTextMain_go(3.0f, 2, lg._MissionBegan, 0);
            }
        }


        if (sm.typeMission == 1)
        {
            // Decline is offered only while type 1 runs and mission1_act is not 5. In every other
            // case a disabled copy is drawn in the same place.
            if (sm.mission1_act != 5)
            {
                if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                                    height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Mission_Decline.ToLower(), mgs.ao_btn_middle_nopic))
                {
                    PlaySFXSelect();
                    // The decline action is the sm call with argument 0, run directly inside the
                    // click branch.
                    sm.DeselectMissionKiller(0);
                }
            }
            else
            {
                GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                                    height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Mission_Decline.ToLower(), mgs.ao_btn_middle_nopic_unactive);
            }
        }
        else
        {
            GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Mission_Decline.ToLower(), mgs.ao_btn_middle_nopic_unactive);
        }

        // The bottom-left button returns to the mission list (401). It is half as wide as the
        // content column minus half an inset.
        if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Miss_SelectionMissions.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            StartCoroutine(SetTimeOut_iwin(401));
        }

        // Hide closes the menu but, unlike the list window, leaves iwin and the coroutine alone.
        if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            show_menu = false;
            Switch_OnGUI(true);
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// Duel detail window for types 2 and 3, built from strings for OnGUI_Journal_Mission.
    /// </summary>
    public void OnGUI_Journal_Mission_Duel()
    {
        // A challenge from another player sets act 1 while no duel of this player runs.
        bool _challenge = sm.typeMission != 2 && sm.typeMission != 3 && sm.mission2_act == 1;
        string _description = lg._Mission_Duel_Description;
        string _accept = lg._Mission_Accept;
        if (_challenge)
        {
            // Rebuilt every frame, so the rounded pmc.infoTimerLeft shows a live countdown of the
            // seconds left to answer.
            _description = lg._Mission_Duel_player + " " + sm.mission2_target_nick + " " + lg._Mission_Duel_calltoduel + ".\n" + lg._Miss_YouNeedToMakeADecisionIn + " " + Mathf.Round(pmc.infoTimerLeft) + " " + lg._Miss_str_seconds;
            // Fnc_Switch_typeMission(2) answers the challenge instead of starting the search.
            _accept = lg._Miss_TakeUpTheChallenge;
        }
        // The opponent is known once the search has found one.
        string[] _rows = new string[0];
        // With no opponent nick the row array stays empty, and the accepted layout shows only the
        // status line.
        if (sm.mission2_target_nick != null)
        {
            _rows = new string[] { lg._Mission_Duel_player + ": ", sm.mission2_target_nick };
        }
        // Act 7 is a won duel, which cannot be declined.
        if (OnGUI_Journal_Mission(2, lg._Mission_Name_Duel, _description, userMissionCompletedDuel, gp.miss_duel_desc_ht,
                                  sm.typeMission == 2 || sm.typeMission == 3, _rows, sm.mission2_act != 7, _accept))
        {
            // Decline is handled after OnGUI_Journal_Mission has ended its area, through
            // sm.AbortMissions(1).
            sm.AbortMissions(1);
        }
    }

    public void OnGUI_Journal_Mission_M4()
    {
        // Two label/value pairs: the target total and the collected count.
        string[] _rows = { lg._Miss_ThereAre + " " + lg._Miss_Targets + ": ", sm.mission4_completed_max.ToString(),
                           lg._Mission_str_collected + " " + lg._Miss_Targets + ": ", sm.mission4_completed.ToString() };
        // Act 5 is a completed mission, which cannot be declined.
        if (OnGUI_Journal_Mission(4, lg._Mission_Name_M4, lg._Mission_M4_Description, userMissionCompleted_M4, gp.miss_M4_desc_ht,
                                  sm.typeMission == 4, _rows, sm.mission4_act != 5, lg._Mission_Accept))
        {
            // On decline the M4 mission is deselected with argument 0, as the Killer window does
            // for its own mission.
            sm.DeselectMission_M4(0);
        }
    }

    public void OnGUI_Journal_Mission_M5()
    {
        // Two label/value pairs: the required and current scores, shown with a "$" prefix.
        string[] _rows = { lg._Miss_M5_str_NeedToReceiveAtDangerousRapprochement + ": ", "$" + sm.mission5_maxscore,
                           lg._Miss_M5_str_NowGet + ": ", "$" + sm.mission5_curscore };
        // Act 5 is a completed mission, which cannot be declined.
        if (OnGUI_Journal_Mission(5, lg._Mission_Name_M5, lg._Mission_M5_Description, userMissionCompleted_M5, gp.miss_M5_desc_ht,
                                  sm.typeMission == 5, _rows, sm.mission5_act != 5, lg._Mission_Accept))
        {
            sm.DeselectMission_M5(0);
        }
    }

    /// <summary>
    /// The journal window of mission _missionType, laid out as OnGUI_Journal_Mission_Killer: title with the
    /// count, description, stars, status with the label/value pairs of _rows while _accepted, and
    /// the accept, decline, selection and hide buttons. Returns true when decline is pressed.
    /// </summary>
    private bool OnGUI_Journal_Mission(int _missionType, string _name, string _description, int _completed, Hashtable _thresholds,
                                       bool _accepted, string[] _rows, bool _declinable, string _accept)
    {
        // Set only by a click on the enabled decline button and returned at the end, so each
        // caller runs its own decline action.
        bool _decline = false;
        string _temp;
        int _completedShown = _completed;
        // Clamps only the count shown in the title. The stars and Calc_Miss_MX_Diff still receive
        // the unclamped _completed.
        if (_completedShown > (int)_thresholds[6])
        {
            _completedShown = (int)_thresholds[6];
        }

        float _width = width_btn + width_btn * 0.1f;
        float _height = height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + height_btn + height_btn_in + height_btn * 0.1f + _hgt * 3;
        Rect _rect = new Rect(Screen.width / 2 - _width / 2, Screen.height / 2 - _height / 2, _width, _height);

        GUILayout.BeginArea(_rect);

        GUI.DrawTexture(new Rect(0, 0, _width, _height), TextureMainWindow);
        GUI.DrawTexture(new Rect(_hgt, height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in, _rect.width - _hgt * 2, height_btn_in + height_btn * 3 + height_btn_in * 2 + _hgt * 3), infoBackground);
        GUI.Label(new Rect(_rect.width / 2 - width_btn / 2, height_btn * 0.1f + height_btn_in, width_btn, height_btn / 2), lg._Miss_JournalOfMissions.ToLower(), mgs.ao_str_ingame_winheader);

        float _base_x = _rect.width / 2 - width_btn / 2;
        float _base_y = height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + _hgt;
        // The table's key 6 is printed as is, through string concatenation of the boxed value.
        _temp = lg._Mission + " " + _name + " (" + _completedShown + " " + lg._Mission_str_of + " " + _thresholds[6] + ")";

        GUI.Label(new Rect(_base_x, _base_y, width_btn, _hgt), _temp, mgs.ao_str_ingame_missstring_title);

        GUI.Label(new Rect(_base_x,
                            _base_y + _hgt * 1, width_btn, _hgt * 2), _description, mgs.ao_str_ingame_missstring_desc);
        _base_y += _hgt;

        _temp = lg._Miss_TheDifficultyOfTheMission;
        GUI.Label(new Rect(_base_x + 0,
                            _base_y + _hgt * 3, width_btn / 2 - _hgt / 2, starside), _temp, mgs.ao_str_ingame_missstring_s_right);
        // Called every frame, so ai_level_difficult follows the last drawn detail window.
        Fnc_MissionInfo_Draw_Star(_base_x, _base_y, _completed, _thresholds);

        // The warning passes _missionType, so no note appears while this same mission is the
        // active one.
        _temp = Fnc_GetNoteMissionEnd(_missionType); if (_temp.Length > 0) { GUI.Label(new Rect(_base_x + 0, _base_y + _hgt * 3 + starside + _hgt + _hgt + _hgt + _hgt * 0, width_btn, _hgt * 2), _temp, mgs.ao_str_ingame_missstring_s); }

        _temp = lg._Miss_TheCurrentStatusOfTheMission + ": ";
        GUI.Label(new Rect(_base_x + 0,
                            _base_y + _hgt * 3 + starside, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_right);
        if (_accepted)
        {
            _temp = lg._Miss_HasBeenAccepted;
            GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                _base_y + _hgt * 3 + starside, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_left);
            // _rows holds flat label/value pairs: entry 2i on the left, 2i+1 on the right, on row
            // i+1 under the status line. An odd final entry is skipped by the integer division.
            for (int i = 0; i < _rows.Length / 2; i++)
            {
                GUI.Label(new Rect(_base_x + 0,
                                    _base_y + _hgt * 3 + starside + (i + 1) * _hgt, width_btn / 2, _hgt), _rows[i * 2], mgs.ao_str_ingame_missstring_s_right);
                GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                    _base_y + _hgt * 3 + starside + (i + 1) * _hgt, width_btn / 2, _hgt), _rows[i * 2 + 1], mgs.ao_str_ingame_missstring_s_left);
            }
            GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2, height_btn), lg._Mission_Accepted.ToLower(), mgs.ao_btn_middle_nopic_unactive);
        }
        else
        {
            _temp = lg._Miss_HasNotBeenAccepted;
            GUI.Label(new Rect(_base_x + width_btn / 2 + _hgt / 2,
                                _base_y + _hgt * 3 + starside, width_btn / 2, _hgt), _temp, mgs.ao_str_ingame_missstring_s_left);
            // The accept button's text comes from _accept, which lets the duel window show its
            // challenge text instead.
            if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                            height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2, height_btn), _accept.ToLower(), mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                iwin = 0;
                show_menu = false;
                Switch_OnGUI(true);
                // The difficulty is stored from the same count and table as the stars before the
                // mission switch, so it equals the full stars shown at the moment of accepting.
                Calc_Miss_MX_Diff(_completed, _thresholds);
                sm.Fnc_Switch_typeMission(_missionType);
                MissionTextMain_go(3.0f, 2, lg._MissionBegan, 0);
            }
        }

        // Decline is clickable only when the mission is both accepted and declinable. Otherwise a
        // disabled copy keeps the layout fixed.
        if (_accepted && _declinable)
        {
            if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Mission_Decline.ToLower(), mgs.ao_btn_middle_nopic))
            {
                PlaySFXSelect();
                _decline = true;
            }
        }
        else
        {
            GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 2 + height_btn_in * 1 + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Mission_Decline.ToLower(), mgs.ao_btn_middle_nopic_unactive);
        }

        if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2,
                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Miss_SelectionMissions.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            iwin = 0;
            StartCoroutine(SetTimeOut_iwin(401));
        }

        if (GUI.Button(new Rect(_rect.width / 2 - width_btn / 2 + width_btn / 2 + height_btn_in / 2,
                height_btn * 0.1f + height_btn / 2 + height_btn_in + height_btn_in + height_btn * 3 + height_btn_in * 2 + height_btn_in + height_btn_in + _hgt * 3, width_btn / 2 - height_btn_in / 2, height_btn), lg._Hidden.ToLower(), mgs.ao_btn_middle_nopic))
        {
            PlaySFXSelect();
            show_menu = false;
            Switch_OnGUI(true);
        }

        GUILayout.EndArea();
        // Returned after EndArea, so the caller's decline action runs outside this window's area.
        return _decline;
    }

    /// <summary>
    /// Returns the warning that starting mission _missionType would end the currently active one. It returns
    /// an empty string when no mission is active or when _missionType is the active mission, and callers
    /// skip the label on empty.
    /// </summary>
    private string Fnc_GetNoteMissionEnd(int _missionType)
    {
        string _note = string.Empty;
        // Type 1 (Killer) warns for every other mission number.
        if (sm.typeMission == 1)
        {

            if (_missionType != 1)
            {
                _note = lg._Miss_YouHaveTheUnfinishedMissions;
                _note += ".\n";
                _note += lg._Miss_IfYouStartTheNewMission;
                _note += " " + lg._Mission.ToLower() + " \"" + lg._Mission_Name_Killer + "\" " + lg._Miss_str_willbeterminated;
            }
        }
        else if (sm.typeMission == 2 && sm.mission2_act == 2 || sm.typeMission == 3 && sm.mission2_act == 2)
        {
            // The duel counts only while sm.mission2_act is 2. With any other act, no branch here
            // writes a note, so the result stays empty. Types 2 and 3 are treated as the same
            // mission.
            if (_missionType != 2 && _missionType != 3)
            {
                _note = lg._Miss_YouHaveTheUnfinishedMissions;
                _note += ".\n";
                _note += lg._Miss_IfYouStartTheNewMission;
                _note += " " + lg._Mission.ToLower() + " \"" + lg._Mission_Name_Duel + "\" " + lg._Miss_str_willbeterminated;
            }
        }
        else
        {
            // Types 4 and 5 warn for any mission number other than their own, in the same
            // four-part text as the branches above.
            if (sm.typeMission == 4)
            {
                if (_missionType != 4)
                {
                    _note = lg._Miss_YouHaveTheUnfinishedMissions;
                    _note += ".\n";
                    _note += lg._Miss_IfYouStartTheNewMission;
                    _note += " " + lg._Mission.ToLower() + " \"" + lg._Mission_Name_M4 + "\" " + lg._Miss_str_willbeterminated;
                }
            }
            else
            {
                if (sm.typeMission == 5)
                {
                    if (_missionType != 5)
                    {
                        _note = lg._Miss_YouHaveTheUnfinishedMissions;
                        _note += ".\n";
                        _note += lg._Miss_IfYouStartTheNewMission;
                        _note += " " + lg._Mission.ToLower() + " \"" + lg._Mission_Name_M5 + "\" " + lg._Miss_str_willbeterminated;
                    }
                }
            }
        }
        // Empty when nothing above matched, and callers test Length > 0 before drawing the label.
        return _note;
    }
}
