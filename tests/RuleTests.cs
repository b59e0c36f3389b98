/*
 * Checks, against the program's own classes, how song paths are parsed, how music folders are
 * scanned, how covers are loaded, how the saved playlist is written, how songs and albums wrap,
 * how the clock is formatted, and what taps on the playlist view do. Tests that touch files run
 * inside Phone.run, which gives each one a fresh root made the current folder, so relative paths
 * such as music resolve there. The parsing and playlist-file tests run without it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace myTunes.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: parsing, scans, the saved playlist, the wraps, the clock,
    /// and the playlist view's last row. Playing from stopped with the position timer is J7's and
    /// J8's path.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Relative, so it only names a real folder inside Phone.run.
        /// </summary>
        private const string music = Phone.music;

        [Fact]
        public void song_path_gives_folder_artist_album_and_name_without_extension()
        {
            // Traced: the folder is everything before the last slash, artist and album are the two
            // folder names above the file, and only the final extension is dropped, so the name
            // keeps its inner dot as "01 A.Song".
            clsSong song = new clsSong(music + "Some Artist/Some Album/01 A.Song.mp3");
            Assert.Equal(music + "Some Artist/Some Album", song.folderName);
            Assert.Equal("Some Artist", song.artistName);
            Assert.Equal("Some Album", song.albumName);
            Assert.Equal("01 A.Song", song.songName);
        }

        [Fact]
        public void scans_take_song_extensions_in_any_case_and_list_each_album_folder_once()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb1/a.MP3");
                phone.song("Art/Alb1/b.Wma");
                phone.song("Art/Alb1/c.mp3");
                File.WriteAllText(music + "Art/Alb1/notes.txt", "");
                phone.song("Art/Alb2/d.mp3");
                phone.song("Art/Alb2/c.mp3");
                // Alb1 holds a, b and c with three cases of extension, and notes.txt is not
                // counted.
                Assert.Equal(3, clsFolderAccess.getAlbumSongs(music + "Art/Alb1").Count);
                // The folder order is not asserted, so it is sorted first. Below, Substring cuts
                // music plus "Art/" (4 characters), leaving "Alb1/a.MP3" and the like.
                Assert.Equal(new[] { music + "Art/Alb1", music + "Art/Alb2" }, clsFolderAccess.getAllSongFolders(music).OrderBy(d => d));
                // Sorted by file name; two albums' songs of one name are both kept
                Assert.Equal(new[] { "Alb1/a.MP3", "Alb1/b.Wma", "Alb1/c.mp3", "Alb2/c.mp3", "Alb2/d.mp3" },
                    clsFolderAccess.getAllSongs(music).Values.Select(song => song.fileName.Substring(music.Length + 4)));
            });
        }

        [Fact]
        public void artist_songs_are_cleared_per_call_and_a_missing_folder_gives_empty_lists()
        {
            Phone.run(phone =>
            {
                phone.song("Art1/Alb1/a.mp3");
                phone.song("Art1/Alb2/b.mp3");
                string other = phone.song("Art2/Alb3/c.mp3");
                // Art1 has one song in each of two albums. The Art2 call then returns only c,
                // which shows the first call's list did not carry over.
                Assert.Equal(2, clsFolderAccess.getArtistSongs(music + "Art1").Count);
                Assert.Equal(new[] { other }, clsFolderAccess.getArtistSongs(music + "Art2"));
                // A folder that does not exist gives empty lists rather than an exception.
                Assert.Empty(clsFolderAccess.getFolders("missing"));
                Assert.Empty(clsFolderAccess.getAlbumSongs("missing"));
            });
        }

        [Fact]
        public void covers_are_sized_and_fall_back_to_the_captioned_default_pictures()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb/a.mp3");
                phone.song("Art/Plain/b.mp3");
                // The 30 px red folder.jpg is the large cover and the blue AlbumArtSmall.jpg is
                // the small one, so the asserted sizes show scaling to 480 and 100.
                Phone.picture(music + "Art/Alb/folder.jpg", Color.Red, 30);
                Phone.picture(music + "Art/Alb/AlbumArtSmall.jpg", Color.Blue, 30);

                Bitmap cover = (Bitmap)clsFolderAccess.getImage(music + "Art/Alb");
                Assert.Equal(new Size(480, 480), cover.Size);
                // A margin rather than exact red, since both pictures pass through JPEG.
                Assert.True(cover.GetPixel(240, 240).R > 200);
                Bitmap small = (Bitmap)clsFolderAccess.getSmallImage(music + "Art/Alb");
                Assert.Equal(new Size(100, 100), small.Size);
                Assert.True(small.GetPixel(50, 50).B > 200);

                // Read from the pictures that Phone copied into the current folder.
                Bitmap fallback = new Bitmap("program files/mytunes/fonepics/Default.JPG");
                Assert.Equal(fallback.GetPixel(5, 5), ((Bitmap)clsFolderAccess.getImage(music + "Art/Plain")).GetPixel(240, 240));
                Color blank = new Bitmap("program files/mytunes/fonepics/DefaultSmall.JPG").GetPixel(50, 50);
                Bitmap captioned = (Bitmap)clsFolderAccess.getSmallImage(music + "Art/Plain");
                Assert.Equal(blank, captioned.GetPixel(50, 90));
                // Walks the top 20 rows, with x = i % 100 and y = i / 100 (i = 250 gives (50, 2)),
                // looking for a pixel that differs from the blank colour.
                Assert.Contains(Enumerable.Range(0, 100 * 20), i => captioned.GetPixel(i % 100, i / 100) != blank);
            });
        }

        [Fact]
        public void saved_playlist_is_written_fresh_and_read_back_line_for_line()
        {
            // GetTempFileName leaves an existing empty file, so the first write also goes onto an
            // existing file.
            string file = Path.GetTempFileName();
            clsPlaylistAccess.writePlaylist(file, new List<string> { "a", "b", "c" });
            // Two lines replace the three. The trailing empty entry comes back as "".
            clsPlaylistAccess.writePlaylist(file, new List<string> { "d", "" });
            Assert.Equal(new[] { "d", "" }, clsPlaylistAccess.readPlaylist(file));
            File.Delete(file);
        }

        [Fact]
        public void next_and_previous_song_wrap_at_both_ends_of_the_playlist()
        {
            Phone.run(phone =>
            {
                string[] songs = { phone.song("Art/Alb/1.mp3"), phone.song("Art/Alb/2.mp3"), phone.song("Art/Alb/3.mp3") };
                // Written before start, so MyPlayer loads these three songs as its playlist.
                File.WriteAllLines(Phone.playlistFile, songs);
                MyPlayer player = phone.start();
                ucControlPanel panel = Phone.get<ucControlPanel>(player, "ucControlPanel1");

                // Index 2 is the last of three, so next wraps to 0, and previous from 0 wraps back
                // to 2.
                player.nowPlayingIndex = 2;
                player.playNextSong();
                Assert.Equal(0, player.nowPlayingIndex);
                Assert.Equal(songs[0], panel.Player.URL);
                player.playPreviousSong();
                Assert.Equal(2, player.nowPlayingIndex);
                Assert.Equal(songs[2], panel.Player.URL);
                // The menu bar's playlist follows the same index.
                Assert.Equal(2, Phone.get<ucMenuBar>(player, "ucMenuBar1").currentPlaylist.currentSongIndex);

                // An index left past the end by Clear or "-" wraps both ways
                player.nowPlayingIndex = 5;
                // With 5 past the end of three songs, next gives 0 and previous gives 2.
                player.playNextSong();
                Assert.Equal(0, player.nowPlayingIndex);
                player.nowPlayingIndex = 5;
                player.playPreviousSong();
                Assert.Equal(2, player.nowPlayingIndex);

                // An empty playlist leaves the player as it was
                player.playList.Clear();
                // Neither call changes the index or the loaded URL.
                player.playNextSong();
                player.playPreviousSong();
                Assert.Equal(2, player.nowPlayingIndex);
                Assert.Equal(songs[2], panel.Player.URL);
            });
        }

        [Fact]
        public void album_change_wraps_at_both_ends()
        {
            Phone.run(phone =>
            {
                phone.song("Art/Alb1/a.mp3");
                phone.song("Art/Alb2/b.mp3");
                phone.song("Art/Alb3/c.mp3");
                MyPlayer player = phone.start();
                // Traced from album 0: a change of 1 lowers the index and wraps to 2, -1 from 2
                // wraps to 0, and 1 from album 1 gives 0.
                player.ucAlbumArt1_albumChanged(1);
                Assert.Equal(2, player.currentAlbumIndex);
                player.ucAlbumArt1_albumChanged(-1);
                Assert.Equal(0, player.currentAlbumIndex);
                player.currentAlbumIndex = 1;
                player.ucAlbumArt1_albumChanged(1);
                Assert.Equal(0, player.currentAlbumIndex);
                // Waits for the album list's load thread before the phone is disposed.
                Phone.idle(Phone.get<ucAlbumList>(player, "ucAlbumList1"));
            });
        }

        [Fact]
        public void album_change_shifts_the_cached_covers_and_loads_only_the_new_neighbour()
        {
            Phone.run(phone =>
            {
                Color[] colors = { Color.Red, Color.Lime, Color.Blue };
                for (int i = 0; i < 3; i++)
                {
                    phone.song("Art/Alb" + i + "/a.mp3");
                    // Each album's 10 px cover is one colour, and the folder's last digit is its
                    // index into colors.
                    Phone.picture(music + "Art/Alb" + i + "/folder.jpg", colors[i], 10);
                }
                MyPlayer player = phone.start();
                ucAlbumArt art = Phone.get<ucAlbumArt>(player, "ucAlbumArt1");
                // Compares the centre pixel with the colour of allSongDirs[index], allowing a
                // summed channel gap under 60 for JPEG loss. For example, a folder ending in 2
                // expects blue.
                System.Func<Image, int, bool> shows = (image, index) =>
                {
                    Color expected = colors[int.Parse(player.allSongDirs[index].Substring(player.allSongDirs[index].Length - 1))];
                    Color seen = ((Bitmap)image).GetPixel(240, 240);
                    return System.Math.Abs(seen.R - expected.R) + System.Math.Abs(seen.G - expected.G) + System.Math.Abs(seen.B - expected.B) < 60;
                };
                // At album 0, previous wraps to the last folder and next is folder 1.
                Assert.True(shows(art.previousArt, 2) && shows(art.albumArt, 0) && shows(art.nextArt, 1));

                Image album = art.albumArt, next = art.nextArt;
                // Moving to album 1 reuses the current and next images as the same objects, and
                // only the new next, index 2, is loaded.
                player.ucAlbumArt1_albumChanged(-1);
                Assert.Same(album, art.previousArt);
                Assert.Same(next, art.albumArt);
                Assert.True(shows(art.nextArt, 2));

                Image previous = art.previousArt;
                album = art.albumArt;
                // Back at 0, the old previous becomes current, and only the wrapped previous,
                // index 2, is loaded.
                player.ucAlbumArt1_albumChanged(1);
                Assert.Same(album, art.nextArt);
                Assert.Same(previous, art.albumArt);
                Assert.True(shows(art.previousArt, 2));

                album = art.albumArt;
                // A change of 0 reloads all three, so the current image is a new object for the
                // same album.
                player.ucAlbumArt1_albumChanged(0);
                Assert.NotSame(album, art.albumArt);
                Assert.True(shows(art.previousArt, 2) && shows(art.albumArt, 0) && shows(art.nextArt, 1));
                Phone.idle(Phone.get<ucAlbumList>(player, "ucAlbumList1"));
            });
        }

        [Fact]
        public void clock_shows_a_12_hour_time_padded_to_two_digits()
        {
            Phone.run(phone =>
            {
                // Built without MyPlayer, but still run on Phone.run's STA thread.
                ucMenuBar bar = new ucMenuBar();
                // Hours 0 and 12 show as 12, 13 as 01, and single digits are zero-padded, as in
                // 09:07.
                bar.setTimer(0, 5);
                Assert.Equal("12:05", bar.time);
                bar.setTimer(12, 30);
                Assert.Equal("12:30", bar.time);
                bar.setTimer(13, 0);
                Assert.Equal("01:00", bar.time);
                bar.setTimer(23, 59);
                Assert.Equal("11:59", bar.time);
                bar.setTimer(9, 7);
                Assert.Equal("09:07", bar.time);
            });
        }

        [Fact]
        public void playlist_view_takes_taps_on_its_last_row()
        {
            Phone.run(phone =>
            {
                string song = phone.song("Art/Alb/1.mp3");
                File.WriteAllLines(Phone.playlistFile, new[] { song });
                MyPlayer player = phone.start();
                ucMenuBar bar = Phone.get<ucMenuBar>(player, "ucMenuBar1");
                // Opens the playlist view as the click on its picture would.
                Phone.call(bar, "pctPlaylist_Click");

                // With one song, its row at y 70 is also the last row. A tap at x 100 plays it.
                Phone.tap(bar.currentPlaylist, 100, 70, "ucPlaylist_MouseDown", "ucPlaylist_MouseUp");
                Assert.Equal(song, Phone.get<ucControlPanel>(player, "ucControlPanel1").Player.URL);
                // A tap at x 450 on the same row removes the song, leaving the playlist empty.
                Phone.tap(bar.currentPlaylist, 450, 70, "ucPlaylist_MouseDown", "ucPlaylist_MouseUp");
                Assert.Empty(player.playList);
            });
        }
    }
}
