/*
 * Tests each job of the player by building the real MyPlayer form inside Phone.run and invoking
 * its controls' handlers by name through Phone.call, Phone.tap and Phone.drag. Nothing is clicked
 * or moved by a user, so events and timers only run when a test calls them or pumps messages with
 * Phone.pumpUntil, Phone.idle and Phone.settle. The phone is played by the stubs: setting the
 * player's URL reads a song's length and starts a clocked position, and SystemState's headset and
 * call flags are static properties a test sets before a timer tick. Each test lays out the music
 * card with phone.song and Phone.picture and the saved playlist file before phone.start, because
 * the form reads them while it starts.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Status;
using WMPLib;
using Xunit;

namespace myTunes.Tests
{
    /// <summary>
    /// One test for each job of the player, through MyPlayer as the program builds it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Finds the control panel child by its designer name through Phone.get, so a renamed field
        /// breaks every test that uses it.
        /// </summary>
        private static ucControlPanel panel(MyPlayer player)
        {
            return Phone.get<ucControlPanel>(player, "ucControlPanel1");
        }

        /// <summary>
        /// Same lookup for the menu bar, which owns the playlist, album, artist and all-songs
        /// views.
        /// </summary>
        private static ucMenuBar menu(MyPlayer player)
        {
            return Phone.get<ucMenuBar>(player, "ucMenuBar1");
        }

        /// <summary>
        /// The cast means the image must be a Bitmap; any other Image type throws
        /// InvalidCastException rather than failing the assert.
        /// </summary>
        private static Color pixel(Image image, int x, int y)
        {
            return ((Bitmap)image).GetPixel(x, y);
        }

        /// <summary>
        /// The path is relative, so it resolves against the current directory the run is in. The
        /// pixel at 5,5 of a button picture is compared with the same pixel of the shown image to
        /// tell which picture is up.
        /// </summary>
        private static Color fonepic(string name)
        {
            return pixel(new Bitmap("program files/mytunes/fonepics/" + name), 5, 5);
        }

        /// <summary>
        /// Runs the X11 xprop tool and returns what it prints. ReadToEnd blocks until xprop closes
        /// its output, so the result is complete when it returns.
        /// </summary>
        private static string xprop(string arguments)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("xprop", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
            {
                return process.StandardOutput.ReadToEnd();
            }
        }

        /// <summary>
        /// Starts the player with a saved playlist of real songs and taps Play.
        /// </summary>
        private static ucControlPanel playing(Phone phone, params string[] paths)
        {
            // Each relative path goes through phone.song with true, and the names it returns, not
            // the relative paths, are what the playlist file holds; the stub player reads a song's
            // length from that name when URL is set.
            File.WriteAllLines(Phone.playlistFile, paths.Select(path => phone.song(path, true)).ToArray());
            ucControlPanel controls = panel(phone.start());
            // Playing is only reached through the Play handler; on the stub, play() does nothing
            // until a URL has opened a song.
            Phone.call(controls, "pbPlay_Click");
            return controls;
        }

        [Fact]
        public void J1_start_restores_the_saved_playlist_and_shows_its_first_song_stopped()
        {
            // The player starts with a playlist of two songs, and the first one's name, taken from
            // its file name without the extension, must show in the panel.
            Phone.run(phone =>
            {
                string first = phone.song("Art/Alb/One.mp3");
                string second = phone.song("Art/Alb/Two.mp3");
                File.WriteAllLines(Phone.playlistFile, new[] { first, second });
                MyPlayer player = phone.start();
                Assert.Equal(new[] { first, second }, player.playList);
                Assert.Equal("One", panel(player).currentSong.songName);
                // Undefined is the stub's state before any URL is set, since opening a song makes
                // it stopped. So starting shows the first song without loading it into the player.
                Assert.Equal(WMPPlayState.wmppsUndefined, panel(player).Player.playState);
                // The form must end up at the screen's top left corner with a 480 by 800 client
                // area, the size the views' coordinates in later tests assume.
                Phone.pumpUntil(() => player.PointToScreen(Point.Empty) == Point.Empty && player.ClientSize == new Size(480, 800));
            });
        }

        [Fact]
        public void J2_scan_finds_albums_artists_songs_and_covers_and_shows_the_first_album()
        {
            // A card without album folders leaves the lists empty and the scan running to its end
            Phone.run(phone =>
            {
                // With no folders at all the scan must still finish and leave both lists empty,
                // not throw.
                MyPlayer empty = phone.start();
                Assert.Empty(empty.allSongDirs);
                Assert.Empty(empty.allSongs);
            });
            Phone.run(phone =>
            {
                phone.song("Art1/Alb1/a.mp3");
                phone.song("Art1/Alb1/b.mp3");
                phone.song("Art1/Alb2/c.wma");
                phone.song("Art2/Alb3/d.mp3");
                // A loose file directly in an artist folder is no album, so only the three album
                // folders count below.
                File.WriteAllText(Phone.music + "Art2/notes.txt", "");
                Phone.picture(Phone.music + "Art1/Alb1/folder.jpg", Color.Red, 20);
                MyPlayer player = phone.start();
                Assert.Equal(3, player.allSongDirs.Count);
                // Artists are the distinct parent folders, here two, and the four songs include
                // the .wma file, so both extensions count as songs.
                Assert.Equal(new[] { "Art1", "Art2" }, player.Artists.Keys);
                Assert.Equal(4, player.allSongs.Count);
                // Every album folder gets a cover entry, whether or not it has a folder.jpg, and
                // the keys come out sorted.
                Assert.Equal(player.allSongDirs.OrderBy(d => d), player.albumImages.Keys);

                string first = player.allSongDirs[0];
                // The cover expected is the album's folder.jpg when it has one and the default
                // picture otherwise, because the scan's first folder depends on the file system's
                // order.
                string cover = File.Exists(first + "/folder.jpg") ? first + "/folder.jpg" : "program files/mytunes/fonepics/Default.JPG";
                ucAlbumArt art = Phone.get<ucAlbumArt>(player, "ucAlbumArt1");
                Assert.Equal(pixel(new Bitmap(cover), 5, 5), pixel(art.albumArt, 240, 240));
                ucAlbumList list = Phone.get<ucAlbumList>(player, "ucAlbumList1");
                string[] parts = first.Split('/');
                // Two parts of the first album's path must match the list's artist and album text,
                // joined the same way.
                Assert.Equal(parts[2] + " - " + parts[3], list.currentArtist + " - " + list.currentAlbum);
                // The list's song count is the folder's files other than .jpg, so a cover picture
                // is never listed as a song.
                Assert.Equal(Directory.GetFiles(first).Where(f => !f.EndsWith(".jpg")).Count(), list.Songs.Count);
            });
        }

        [Fact]
        public void J3_a_drag_left_turns_to_the_next_album_and_right_to_the_previous()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb1/a.mp3");
                phone.song("Art/Alb2/b.mp3");
                phone.song("Art/Alb3/c.mp3");
                MyPlayer player = phone.start();
                ucAlbumArt art = Phone.get<ucAlbumArt>(player, "ucAlbumArt1");
                ucAlbumList list = Phone.get<ucAlbumList>(player, "ucAlbumList1");
                // The drag's end animation runs on this timer; a turn is only complete once it
                // stops itself.
                Timer finish = Phone.get<Timer>(art, "tmrFinish");

                art.locX = 100; // dragged 100 px left
                Phone.call(art, "ucAlbumArt_MouseUp");
                Phone.pumpUntil(() => !finish.Enabled);
                // The album list loads the new folder's songs after the turn, so messages are
                // pumped until it is idle before its directory is checked.
                Phone.idle(list);
                Assert.Equal(1, player.currentAlbumIndex);
                Assert.Equal(player.allSongDirs[1], list.directory);

                // A negative locX is a drag to the right, which turns back to the previous album,
                // from 1 to 0.
                art.locX = -100;
                Phone.call(art, "ucAlbumArt_MouseUp");
                Phone.pumpUntil(() => !finish.Enabled);
                Phone.idle(list);
                Assert.Equal(0, player.currentAlbumIndex);
                Assert.Equal(player.allSongDirs[0], list.directory);

                // A tap without a drag stays on the album
                Phone.call(art, "ucAlbumArt_MouseDown");
                Phone.call(art, "ucAlbumArt_MouseUp");
                Phone.pumpUntil(() => !finish.Enabled);
                // MouseDown resets the drag distance, so releasing right after leaves a zero
                // offset and the index stays 0.
                Assert.Equal(0, player.currentAlbumIndex);
            });
        }

        [Fact]
        public void J4_a_drag_down_opens_the_album_list_and_a_drag_up_shuts_it()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb/a.mp3");
                MyPlayer player = phone.start();
                ucAlbumList list = Phone.get<ucAlbumList>(player, "ucAlbumList1");

                // The shade follows the cursor's screen position, so the cursor is placed before
                // each mouse event and timer tick.
                Cursor.Position = new Point(240, 20);
                Phone.call(player, "pnlCurrentSong_MouseDown");
                Cursor.Position = new Point(240, 300);
                Phone.call(player, "tmrShadeMov_Tick");
                // With the press at y 20 and the cursor at 300, the moving timer sets the list's
                // height to the cursor's y, 300.
                Assert.Equal(300, list.Height);
                Phone.call(player, "pnlCurrentSong_MouseUp");
                Phone.call(player, "tmrShadeFinish_Tick");
                // Released past the middle, the finish tick opens the list fully, down to the top
                // of the control panel.
                Assert.Equal(panel(player).Top, list.Height);

                Phone.call(player, "pnlCurrentSong_MouseDown");
                Cursor.Position = new Point(240, 100);
                Phone.call(player, "tmrShadeMov_Tick");
                Phone.call(player, "pnlCurrentSong_MouseUp");
                Phone.call(player, "tmrShadeFinish_Tick");
                // Dragged up to y 100, the release shuts the list back to the height of its song
                // header.
                Assert.Equal(list.pnlCurrentSong.Height, list.Height);
            });
        }

        [Fact]
        public void J5_album_list_plays_appends_adds_all_and_scrolls()
        {
            Phone.run(phone =>
            {
                // Nine songs in one album make more rows than fit, so the list can be scrolled
                // below.
                for (int i = 0; i < 9; i++)
                {
                    phone.song("Art/Alb/song" + i + ".mp3");
                }
                MyPlayer player = phone.start();
                ucAlbumList list = Phone.get<ucAlbumList>(player, "ucAlbumList1");
                // The list is opened to full height by hand, so the rows tapped next lie inside
                // it.
                list.Height = panel(player).Top;
                ucScrollList scroll = Phone.get<ucScrollList>(list, "ucScrollList1");
                string first = scroll.songList[0].fileName;
                string second = scroll.songList[1].fileName;

                // A tap on the left of a row replaces the playlist with that song and loads it
                // into the player.
                Phone.tap(scroll, 100, 30, "ucScrollList_MouseDown", "ucScrollList_MouseUp");
                Assert.Equal(new[] { first }, player.playList);
                Assert.Equal(first, panel(player).Player.URL);

                // A tap at the right end of a row only appends its song, and the song already
                // playing stays current.
                Phone.tap(scroll, 450, 90, "ucScrollList_MouseDown", "ucScrollList_MouseUp");
                Assert.Equal(new[] { first, second }, player.playList);
                Assert.Equal(first, panel(player).currentSong.fileName);

                Phone.call(list, "pnlAddAllSongs_Click");
                // Adding all appends the album's nine songs to the two already queued: 2 + 9 = 11.
                Assert.Equal(11, player.playList.Count);

                // Pressing at y 300 and moving to 200 scrolls the list up by 100 px, so y is -100,
                // and a drag must add no song.
                Phone.drag(scroll, 100, 300, 200, "ucScrollList_MouseDown", "tmrMov_Tick", "ucScrollList_MouseUp");
                Assert.Equal(-100, scroll.y);
                Assert.Equal(11, player.playList.Count);
            });
        }

        [Fact]
        public void J6_play_pause_toggles_and_next_previous_step_through_the_playlist()
        {
            Phone.run(phone =>
            {
                string[] songs = { phone.song("Art/Alb/1.mp3", true), phone.song("Art/Alb/2.mp3", true) };
                File.WriteAllLines(Phone.playlistFile, songs);
                MyPlayer player = phone.start();
                ucControlPanel controls = panel(player);
                // The Play button's picture is checked with fonepic to tell whether it shows Play
                // or Pause.
                PictureBox play = Phone.get<PictureBox>(controls, "pbPlay");

                Phone.call(controls, "pbPlay_Click");
                Assert.Equal(WMPPlayState.wmppsPlaying, controls.Player.playState);
                Assert.Equal(fonepic("pause.jpg"), pixel(play.Image, 5, 5));
                Phone.call(controls, "pbPlay_Click");
                // A second tap pauses; the stub's pause keeps the position reached, and the button
                // shows Play again.
                Assert.Equal(WMPPlayState.wmppsPaused, controls.Player.playState);
                Assert.Equal(fonepic("play.jpg"), pixel(play.Image, 5, 5));

                Phone.call(controls, "pbNext_Click");
                Assert.Equal(1, player.nowPlayingIndex);
                Assert.Equal(songs[1], controls.Player.URL);
                // Next moves the playlist view's highlighted row along with the playing index, so
                // both stay in step.
                Assert.Equal(1, menu(player).currentPlaylist.currentSongIndex);
                Phone.call(controls, "pbPrevious_Click");
                Assert.Equal(0, player.nowPlayingIndex);
                Assert.Equal(songs[0], controls.Player.URL);
            });
        }

        [Fact]
        public void J7_position_follows_the_song_each_second_and_a_drag_seeks_on_release()
        {
            Phone.run(phone =>
            {
                ucControlPanel controls = playing(phone, "Art/Alb/1.mp3");
                PictureBox bar = Phone.get<PictureBox>(controls, "pbSongPosition");

                // The position text is refreshed by a timer about once a second, so up to three
                // seconds are pumped until it leaves 00:00.
                Phone.pumpUntil(() => Phone.get<string>(controls, "currentPosString") != "00:00", 3000);
                // 00:05 is the test song's length, as read when the song was loaded.
                Assert.Equal("00:05", Phone.get<string>(controls, "durationString"));
                // After a second or so of a five-second song, the position bar's width must be
                // between 90 and 200 px.
                Assert.InRange(bar.Width, 90, 200);

                Cursor.Position = controls.PointToScreen(new Point(240, 10));
                Phone.call(controls, "pbSongPosition_MouseDown");
                Phone.call(controls, "tmrPositionMoved_Tick");
                Phone.call(controls, "pbSongPosition_MouseUp");
                // The press sits at x 240 of the panel, and the position set on release must fall
                // between 2.4 and 2.8 s, about half of the 5 s song, so a release seeks to the
                // cursor's place on the bar.
                Assert.InRange(controls.Player.Ctlcontrols.currentPosition, 2.4, 2.8);
            });
        }

        [Fact]
        public void J8_when_a_song_ends_the_next_song_of_the_playlist_plays()
        {
            Phone.run(phone =>
            {
                ucControlPanel controls = playing(phone, "Art/Alb/1.mp3", "Art/Alb/2.mp3");
                // On the stub, a position set to the 5 s duration while playing makes the next
                // state read return stopped, the same as a song that has played to its end.
                controls.Player.Ctlcontrols.currentPosition = 5;
                // The panel's timer must see that stop and move on, so up to three seconds are
                // pumped until the second song is current.
                Phone.pumpUntil(() => controls.parentForm.nowPlayingIndex == 1, 3000);
                Assert.Equal(Phone.music + "Art/Alb/2.mp3", controls.Player.URL);
                Assert.Equal(WMPPlayState.wmppsPlaying, controls.Player.playState);
            });
        }

        [Fact]
        public void J9_title_line_turns_song_artist_album_and_a_tap_shows_the_songs_album()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb1/a.mp3");
                phone.song("Art/Alb2/b.mp3");
                string song = phone.song("Art/Alb3/c.mp3");
                File.WriteAllLines(Phone.playlistFile, new[] { song });
                MyPlayer player = phone.start();
                ucControlPanel controls = panel(player);

                Phone.call(controls, "tmrSongInfo_Tick");
                // Each tick steps the title line to its next item; after one tick it is 1.
                Assert.Equal(1, Phone.get<int>(controls, "infoLine"));
                Phone.call(controls, "tmrSongInfo_Tick");
                Phone.call(controls, "tmrSongInfo_Tick");
                // Two more ticks go past the last item and wrap back to 0, so the line cycles
                // through three items.
                Assert.Equal(0, Phone.get<int>(controls, "infoLine"));

                int album = player.allSongDirs.IndexOf(Phone.music + "Art/Alb3");
                // Another album is chosen first, so the tap below has to change the index to pass.
                player.currentAlbumIndex = (album + 1) % 3;
                // Releasing on the current song's line turns the album view to that song's album
                // and loads its list.
                Phone.call(controls, "pnlCurrentSong_MouseUp");
                Assert.Equal(album, player.currentAlbumIndex);
                ucAlbumList list = Phone.get<ucAlbumList>(player, "ucAlbumList1");
                Phone.idle(list);
                Assert.Equal(Phone.music + "Art/Alb3", list.directory);
            });
        }

        [Fact]
        public void J10_volume_bar_sets_the_volume_and_mute_saves_and_restores_it()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb/a.mp3");
                MyPlayer player = phone.start();
                ucVolume volume = Phone.get<ucVolume>(player, "ucVolume1");
                Panel track = Phone.get<Panel>(volume, "pnlVolume");
                PictureBox mute = Phone.get<PictureBox>(volume, "pbMute");
                AxWMPLib.AxWindowsMediaPlayer wmp = panel(player).Player;
                // At start the volume bar fills its whole track, which matches the stub player's
                // starting volume of 100.
                Assert.Equal(track.Width, Phone.get<PictureBox>(volume, "pbVolume").Width);

                // The cursor is set to the middle of the track before the press, tick and release,
                // so the bar reads about half.
                Cursor.Position = track.PointToScreen(new Point(track.Width / 2, 10));
                Phone.call(volume, "pbVolume_MouseDown");
                Phone.call(volume, "tmrVolume_Tick");
                Phone.call(volume, "pbVolume_MouseUp");
                Assert.Equal(volume.getVolume(), wmp.settings.volume);
                // Half the track gives about 50; the range of 45 to 52 allows for how the control
                // rounds the bar width to a volume.
                Assert.InRange(wmp.settings.volume, 45, 52);
                int saved = wmp.settings.volume;

                // Mute sets the volume to 0 but must keep the old value, so the second tap can
                // give it back.
                Phone.call(volume, "pbMute_Click");
                Assert.Equal(0, wmp.settings.volume);
                Assert.Equal(fonepic("volumeOff.jpg"), pixel(mute.Image, 5, 5));
                Phone.call(volume, "pbMute_Click");
                Assert.Equal(volume.getVolume(), wmp.settings.volume);
                Assert.Equal(saved, wmp.settings.volume);
                Assert.Equal(fonepic("volumeOn.jpg"), pixel(mute.Image, 5, 5));
            });
        }

        [Fact]
        public void J11_unplugging_the_headset_pauses_and_plugging_it_in_resumes()
        {
            Phone.run(phone =>
            {
                ucControlPanel controls = playing(phone, "Art/Alb/1.mp3");

                // The headset flag is static in the stub state, so it is set before each tick that
                // reads it.
                SystemState.HeadsetPresent = true;
                Phone.call(controls, "tmrHeadphones_Tick");
                // With a headset present and nothing changed, the check keeps playing.
                Assert.Equal(WMPPlayState.wmppsPlaying, controls.Player.playState);
                SystemState.HeadsetPresent = false;
                Phone.call(controls, "tmrHeadphones_Tick");
                // Losing the headset while playing pauses the song.
                Assert.Equal(WMPPlayState.wmppsPaused, controls.Player.playState);
                SystemState.HeadsetPresent = true;
                Phone.call(controls, "tmrHeadphones_Tick");
                // Plugging it in again resumes the song the unplug paused.
                Assert.Equal(WMPPlayState.wmppsPlaying, controls.Player.playState);
            });
        }

        [Fact]
        public void J12_a_call_pauses_playing_music_and_its_end_plays_on()
        {
            Phone.run(phone =>
            {
                ucControlPanel controls = playing(phone, "Art/Alb/1.mp3");

                SystemState.PhoneIncomingCall = true;
                Phone.call(controls, "tmrCallStatus_Tick");
                // A ringing call pauses playing music at the next tick.
                Assert.Equal(WMPPlayState.wmppsPaused, controls.Player.playState);
                SystemState.PhoneIncomingCall = false;
                SystemState.PhoneCallTalking = true;
                Phone.call(controls, "tmrCallStatus_Tick");
                // Moving from ringing to talking keeps the pause; only the end of all call states
                // resumes.
                Assert.Equal(WMPPlayState.wmppsPaused, controls.Player.playState);
                SystemState.PhoneCallTalking = false;
                Phone.call(controls, "tmrCallStatus_Tick");
                // With every call flag false again, the tick resumes the song the call paused.
                Assert.Equal(WMPPlayState.wmppsPlaying, controls.Player.playState);
            });
        }

        [Fact]
        public void J13_playlist_view_plays_removes_shuffles_scrolls_and_clears()
        {
            Phone.run(phone =>
            {
                string[] songs = { phone.song("Art/Alb/1.mp3"), phone.song("Art/Alb/2.mp3"), phone.song("Art/Alb/3.mp3") };
                File.WriteAllLines(Phone.playlistFile, songs);
                MyPlayer player = phone.start();
                Phone.call(menu(player), "pctPlaylist_Click");
                ucPlaylist view = menu(player).currentPlaylist;
                // Opening the playlist view grows the menu bar to the full height of the screen.
                Assert.Equal(Screen.PrimaryScreen.Bounds.Height, menu(player).Height);
                // The view holds the form's own playlist list, not a copy, so changes through
                // either show in both.
                Assert.Same(player.playList, view.playlist);

                // A tap on the left of the second row plays it: its index becomes 1 in both the
                // view and the form.
                Phone.tap(view, 100, 105, "ucPlaylist_MouseDown", "ucPlaylist_MouseUp");
                Assert.Equal(1, view.currentSongIndex);
                Assert.Equal(1, player.nowPlayingIndex);
                Assert.Equal(songs[1], panel(player).Player.URL);

                Phone.tap(view, 450, 70, "ucPlaylist_MouseDown", "ucPlaylist_MouseUp");
                // A tap at the right end of the first row removes that song, leaving the second
                // and third.
                Assert.Equal(new[] { songs[1], songs[2] }, player.playList);

                // Four copies of the three songs give twelve more entries, fourteen in all, so a
                // shuffle has enough to move.
                string[] more = songs.Concat(songs).Concat(songs).Concat(songs).ToArray();
                player.playList.AddRange(more);
                Phone.call(view, "btnShuffle_Click");
                // Sorted, the lists before and after must match, so shuffling only reorders and
                // never drops or repeats a song.
                Assert.Equal(more.Concat(songs.Skip(1)).OrderBy(s => s), player.playList.OrderBy(s => s));

                Phone.drag(view, 100, 300, 200, "ucPlaylist_MouseDown", "tmrMove_Tick", "ucPlaylist_MouseUp");
                Assert.Equal(-100, view.y);

                // Clearing empties the shared playlist and scrolls back to the top.
                Phone.call(view, "btnClear_Click");
                Assert.Empty(player.playList);
                Assert.Equal(0, view.y);
                // Pumping until the view settles proves no scroll animation moves y off 0 after
                // the clear.
                Phone.settle(view);
                Assert.Equal(0, view.y);
            });
        }

        [Fact]
        public void J14_album_view_shows_two_rows_of_covers_and_a_tap_lists_that_albums_songs()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb1/a.mp3");
                phone.song("Art/Alb2/b.mp3");
                phone.song("Art/Alb2/c.mp3");
                Phone.picture(Phone.music + "Art/Alb2/AlbumArtSmall.jpg", Color.Red, 100);
                MyPlayer player = phone.start();
                Phone.call(menu(player), "pctAlbum_Click");
                ucAlbumBrowse view = menu(player).albumBrowse;
                // The album view draws the form's cover list itself, not a copy.
                Assert.Same(player.albumImages, view.imgList);

                view.Invalidate();
                // The view paints into a back buffer, which exists only after a paint, so messages
                // are pumped until it is made.
                Phone.pumpUntil(() => view.backbuffer != null);
                Assert.Equal(pixel(view.imgList.Values[0], 50, 90), view.backbuffer.GetPixel(50, 90));
                // The second cover is drawn 100 px below the first, at the same place in a second
                // row.
                Assert.Equal(pixel(view.imgList.Values[1], 50, 90), view.backbuffer.GetPixel(50, 190));
                view.x = -30;
                view.Invalidate();
                // A sideways offset of -30 past the first column snaps back to 0 on the next
                // paints.
                Phone.pumpUntil(() => view.x != -30);
                Assert.Equal(0, view.x);

                Phone.tap(view, 50, 650, "ucAlbumBrowse_MouseDown", "ucAlbumBrowse_MouseUp");
                Phone.idle(view.ucAlbumList1);
                // A tap on the album area lists the songs of the album shown there, here the one
                // with two songs.
                Assert.Equal(Phone.music + "Art/Alb2", view.ucAlbumList1.directory);
                Assert.Equal(2, view.ucAlbumList1.Songs.Count);
            });
        }

        [Fact]
        public void J15_artist_view_shows_an_artists_covers_and_songs_and_adds_them()
        {
            Phone.run(phone =>
            {
                phone.song("Art1/Alb1/a.mp3");
                phone.song("Art1/Alb1/b.mp3");
                phone.song("Art1/Alb2/c.mp3");
                phone.song("Art2/Alb3/d.mp3");
                MyPlayer player = phone.start();
                Phone.call(menu(player), "pctArtist_Click");
                ucArtistBrowse browse = menu(player).artistBrowse;
                ucArtistView artists = Phone.get<ucArtistView>(browse, "ucArtistView1");
                ucAlbumStrip strip = Phone.get<ucAlbumStrip>(browse, "ucAlbumStrip1");
                ucAlbumList list = Phone.get<ucAlbumList>(browse, "ucAlbumList1");

                Phone.tap(artists, 100, 20, "ucArtistView_MouseDown", "ucArtistView_MouseUp");
                // A tap on the first artist row fills the cover strip with that artist's two
                // albums, in folder order.
                Assert.Equal(new[] { Phone.music + "Art1/Alb1", Phone.music + "Art1/Alb2" }, strip.imgList.Keys);
                Phone.settle(artists);
                Assert.Equal(0, artists.y);
                // A 30 px drag on a list too short to scroll must spring back, so y settles at 0.
                Phone.drag(artists, 100, 60, 30, "ucArtistView_MouseDown", "tmrMov_Tick", "ucArtistView_MouseUp");
                Phone.settle(artists);
                Assert.Equal(0, artists.y);
                Phone.tap(artists, 450, 20, "ucArtistView_MouseDown", "ucArtistView_MouseUp");
                // A tap at the right end of the artist row adds all three of that artist's songs
                // to the playlist.
                Assert.Equal(3, player.playList.Count);
                Phone.idle(list);
                Assert.Equal(3, list.Songs.Count);

                // A tap further along the strip selects the second cover's album, whose single
                // song is then listed.
                Phone.tap(strip, 150, 50, "ucAlbumStrip_MouseDown", "ucAlbumStrip_MouseUp");
                Phone.idle(list);
                Assert.Equal(Phone.music + "Art1/Alb2", list.directory);
                Assert.Single(list.Songs);
            });
        }

        [Fact]
        public void J16_all_songs_view_plays_appends_and_searches_with_the_soft_keyboard()
        {
            Phone.run(phone =>
            {
                phone.song("Art1/Alb1/Red.mp3");
                phone.song("Art1/Alb2/Blue.mp3");
                phone.song("Art2/Alb3/Green.mp3");
                MyPlayer player = phone.start();
                // The all-songs view holds the form's song list itself, before the view is even
                // opened.
                Assert.Same(player.allSongs, menu(player).allSongs.songlist);
                Phone.call(menu(player), "pctAllSongs_Click");
                ucAllSongsList view = menu(player).allSongs;
                InputPanel keyboard = Phone.get<InputPanel>(view, "SIP");
                TextBox box = Phone.get<TextBox>(view, "txtSearch");
                Assert.Same(player.allSongs, view.selectedList);

                Phone.tap(view, 100, 60, "ucAllSongsList_MouseDown", "ucAllSongsList_MouseUp");
                Phone.tap(view, 450, 130, "ucAllSongsList_MouseDown", "ucAllSongsList_MouseUp");
                // A left tap plays the first row and a right tap appends the second, so the
                // playlist holds both in row order.
                Assert.Equal(new[] { view.selectedList.Values[0].fileName, view.selectedList.Values[1].fileName }, player.playList);
                Assert.Equal(player.playList[0], panel(player).currentSong.fileName);

                Phone.call(view, "txtSearch_GotFocus");
                // Focus on the search box raises the soft keyboard.
                Assert.True(keyboard.Enabled);
                box.Text = "art1";
                Phone.call(view, "pictureBox1_Click");
                // The search matches the artist without regard to case and lists its two songs,
                // Blue before Red.
                Assert.Equal(new[] { "Blue", "Red" }, view.selectedList.Values.Select(song => song.songName));
                // Searching lowers the keyboard again.
                Assert.False(keyboard.Enabled);

                Phone.call(view, "txtSearch_GotFocus");
                Phone.call(view, "pictureBox2_Click");
                // Clearing the search brings back the full song list and empties the box.
                Assert.Same(player.allSongs, view.selectedList);
                Assert.Equal("", box.Text);
                Assert.False(keyboard.Enabled);

                // A first row scrolled almost out of sight leaves no strip at the bottom unpainted
                for (int i = 0; i < 12; i++)
                {
                    // Twelve more songs make the list long enough to scroll; keys 00 to 11 keep
                    // them after the real songs.
                    view.selectedList.Add(i.ToString("00"), new clsSong(Phone.music + "Art/Alb/" + i + ".mp3"));
                }
                view.y = -139;
                view.Invalidate();
                Phone.pumpUntil(() => view.backbuffer != null && view.backbuffer.GetPixel(440, 640) == Color.FromArgb(84, 84, 84));
            });
        }

        [Fact]
        public void J17_menu_row_collapses_shows_the_clock_minimizes_saving_and_starts_the_power_menu()
        {
            Phone.run(phone =>
            {
                string song = phone.song("Art/Alb/a.mp3");
                Directory.CreateDirectory("Windows/Start Menu/Programs");
                File.WriteAllText("Windows/Start Menu/Programs/PsShutXP.lnk", "#!/bin/sh\ntouch opened\n");
                System.Diagnostics.Process.Start("chmod", "+x \"Windows/Start Menu/Programs/PsShutXP.lnk\"").WaitForExit();
                MyPlayer player = phone.start();
                ucMenuBar bar = menu(player);

                Phone.call(bar, "pctAlbum_Click");
                Phone.call(bar, "pctCloseMenu_Click");
                // After opening a view and closing the menu, the bar shrinks to the 100 px strip
                // at the bottom of the 800 px screen, and no view is left open.
                Assert.Equal(new Rectangle(0, 700, 480, 100), bar.Bounds);
                Assert.Null(bar.currentControl);

                bar.updateTime();
                // The clock uses a 12-hour hour with 12 in place of 0, so 00:30 shows as 12:30 and
                // 13:05 as 01:05.
                int hour = System.DateTime.Now.Hour % 12 == 0 ? 12 : System.DateTime.Now.Hour % 12;
                Assert.Equal(hour.ToString("00") + ":" + System.DateTime.Now.Minute.ToString("00"), bar.time);

                player.playList.Add(song);
                Phone.call(bar, "pctClose_Click");
                // Closing writes the current playlist to the saved file before the window goes.
                Assert.Equal(new[] { song }, File.ReadAllLines(Phone.playlistFile));
                // The window is then minimized, which X11 reports through xprop as the Iconic
                // state.
                Phone.pumpUntil(() => xprop("-name MyPlayer WM_STATE").Contains("Iconic"));

                Phone.call(bar, "pctMinimize_Click");
                // This handler starts the power menu shortcut, which in this run is a script that
                // makes the file opened.
                Phone.pumpUntil(() => File.Exists("opened"));
            });
        }

        [Fact]
        public void J18_folder_picker_opens_folders_and_a_tap_on_a_name_selects_and_hides_it()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb/a.mp3");
                MyPlayer player = phone.start();
                Phone.call(menu(player), "pctPlaylist_Click");
                frmDirHelper picker = Phone.get<frmDirHelper>(menu(player).currentPlaylist, "dirHelper");
                // The folder picker lists folders from the current directory, among them the card.
                Assert.Contains("./Storage card", picker.directories);

                Phone.call(menu(player).currentPlaylist, "btnLoad_Click");
                Assert.True(picker.Visible);
                Phone.pumpUntil(() => picker.PointToScreen(Point.Empty) == Point.Empty);
                int row = picker.directories.IndexOf("./Storage card");
                // Rows are 60 px high, so row * 60 + 30 taps the middle of the card's row; at x
                // 450 the tap opens the folder, and the list becomes its one subfolder.
                Phone.tap(picker, 450, row * 60 + 30, "frmDirHelper_MouseDown", "frmDirHelper_MouseUp");
                Assert.Equal(new[] { "./Storage card/Music" }, picker.directories);

                Phone.settle(picker);
                // A 30 px drag on the one-row list must spring back to 0 rather than scroll.
                Phone.drag(picker, 100, 60, 30, "frmDirHelper_MouseDown", "tmrMov_Tick", "frmDirHelper_MouseUp");
                Phone.settle(picker);
                Assert.Equal(0, picker.y);
                // A tap on the left of a name selects that folder as the picker's result and hides
                // the picker.
                Phone.tap(picker, 100, 30, "frmDirHelper_MouseDown", "frmDirHelper_MouseUp");
                Assert.Equal("./Storage card/Music", picker.direct);
                Assert.False(picker.Visible);
            });
        }
    }
}
