/*
 * Checks how content lists are parsed and loaded through GlobalContent, whose state is static, so
 * each test starts with its own InitialiseContent. Tests that load textures or fonts make a
 * TestGame and run one frame first so that a graphics device exists. TwoGroups includes an item of
 * unknown type to show what is skipped, and Content/content.xml supplies real files.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
using GALRALIX.SludgeEngine.Base.GlobalContent;
using Xunit;

namespace Tests
{
    public class ContentTests
    {
        /// <summary>
        /// Main holds three items, one of type Sound, which is none of the four loadable types: it
        /// is kept when the list is parsed but is never queued.
        /// </summary>
        private const string TwoGroups = @"<ContentConfiguration><ContentGroups>
            <ContentGroup><Name>Main</Name><ContentItems>
              <ContentItem><ContentType>Font</ContentType><ContentKey>MainFont</ContentKey><FileLocation>Font</FileLocation></ContentItem>
              <ContentItem><ContentType>Sound</ContentType><ContentKey>Beep</ContentKey><FileLocation>Beep</FileLocation></ContentItem>
              <ContentItem><ContentType>Texture2D</ContentType><ContentKey>White</ContentKey><FileLocation>Blank</FileLocation></ContentItem>
            </ContentItems></ContentGroup>
            <ContentGroup><Name>Menu</Name><ContentItems>
              <ContentItem><ContentType>Texture2D</ContentType><ContentKey>MenuBack</ContentKey><FileLocation>Blank</FileLocation></ContentItem>
            </ContentItems></ContentGroup>
          </ContentGroups></ContentConfiguration>";

        [Fact]
        public void DeserialiseReadsEveryGroupWithItsItems()
        {
            ContentConfiguration configuration = ContentConfiguration.Deserialise(TwoGroups);

            Assert.Equal(new[] { "Main", "Menu" }, configuration.Groups.ConvertAll(group => group.Name));
            Assert.Equal(3, configuration.Groups[0].ContentItems.Count);
            ContentItem item = configuration.Groups[1].ContentItems[0];
            Assert.Equal(new[] { "Texture2D", "MenuBack", "Blank" }, new[] { item.ContentType, item.ContentKey, item.FileLocation });
        }

        [Fact]
        public void LoadAllLoadsTheGroupAndUnloadGroupDropsItForAFreshLoad()
        {
            using (TestGame game = new TestGame())
            {
                game.RunOneFrame();
                GlobalContent.InitialiseContent("Content/content.xml");
                GlobalContent.LoadAll("Main");

                Texture2D texture = GlobalContent.Texture2Ds["Blank"];
                Assert.Equal(8, texture.Width);
                Assert.Equal(' ', GlobalContent.Fonts["Font"].Characters[0]);

                GlobalContent.UnloadGroup("Main");
                Assert.Empty(GlobalContent.Texture2Ds);
                Assert.Empty(GlobalContent.Fonts);
                // The reference taken before unloading is disposed, not merely removed from the
                // dictionary.
                Assert.True(texture.IsDisposed);

                // Loading the group again reads the file afresh, not the disposed cached texture.
                GlobalContent.LoadAll("Main");
                Assert.False(GlobalContent.Texture2Ds["Blank"].IsDisposed);
            }
        }

        [Fact]
        public void LoadNextItemLoadsEffectsModelsTexturesThenFonts()
        {
            using (TestGame game = new TestGame())
            {
                game.RunOneFrame();
                Initialise(TwoGroups);
                GlobalContent.PreLoadGroup("Main");
                // The count is two, not three, because the Sound item is left out of the queue.
                Assert.Equal(2, GlobalContent.ContentCount);

                GlobalContent.LoadNextItem();
                // The texture loads first even though the font is listed first, because the queue
                // runs by type. CurrentFile is the FileLocation, the dictionary key is the
                // ContentKey, and CurrentContentType is a display label rather than the Texture2D
                // type string.
                Assert.Equal((1, "Blank", "2D Textures"), (GlobalContent.LoadingCount, GlobalContent.CurrentFile, GlobalContent.CurrentContentType));
                Assert.Equal(new[] { "White" }, GlobalContent.Texture2Ds.Keys);
                Assert.Empty(GlobalContent.Fonts);

                GlobalContent.LoadNextItem();
                Assert.Equal((2, "Font", "Fonts"), (GlobalContent.LoadingCount, GlobalContent.CurrentFile, GlobalContent.CurrentContentType));
                Assert.Equal(new[] { "MainFont" }, GlobalContent.Fonts.Keys);

                // Nothing guards a call past ContentCount, so callers must compare LoadingCount
                // with it first.
                Assert.Throws<ArgumentOutOfRangeException>(() => GlobalContent.LoadNextItem());
            }
        }

        [Fact]
        public void UnknownGroupThrowsAndUnknownTypeLoadsNothing()
        {
            Initialise(TwoGroups);
            Assert.Throws<InvalidOperationException>(() => GlobalContent.PreLoadGroup("Options"));

            // PreLoadGroup queues the four known types only; LoadItem itself skips any other.
            ContentItem sound = ContentConfiguration.Deserialise(TwoGroups).Groups[0].ContentItems[1];
            // LoadItem is private and static, so it is called through reflection with a null
            // target.
            typeof(GlobalContent).GetMethod("LoadItem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { sound });
            // CurrentFile is set even for a type that then loads nothing.
            Assert.Equal("Beep", GlobalContent.CurrentFile);
            Assert.Empty(GlobalContent.Texture2Ds);
            Assert.Empty(GlobalContent.Fonts);
        }

        private static void Initialise(string xml)
        {
            // GetTempFileName creates the file. It can be deleted straight after InitialiseContent
            // because the list is read there and not later, as the PreLoadGroup calls that follow
            // show.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            GlobalContent.InitialiseContent(path);
            File.Delete(path);
        }
    }
}
