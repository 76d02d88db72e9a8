/*
 * Loads game assets by named group into static dictionaries keyed by each item's content key,
 * driven by the XML content configuration. InitialiseContent must run first, since it reads the
 * configuration and creates the four dictionaries. A group is then loaded either at once with
 * LoadAll, or step by step with PreLoadGroup followed by repeated LoadNextItem calls, so a loading
 * screen can show LoadingCount, ContentCount, CurrentFile and CurrentContentType. Loading goes
 * through GameInformation.Game.Content rather than the Manager property, and UnloadGroup removes
 * the group's entries again.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GALRALIX.SludgeEngine.Base.GlobalContent
{
    public sealed class GlobalContent
    {
        #region Properties
        public static Dictionary<string, Effect> Effects { get; set; }
        public static Dictionary<string, Model> Models { get; set; }
        public static Dictionary<string, Texture2D> Texture2Ds { get; set; }
        public static Dictionary<string, SpriteFont> Fonts { get; set; }
        public static ContentManager Manager { get; set; }
        public static ContentConfiguration Configuration { get; set; }
        /// <summary>
        /// Index of the item LoadNextItem will load next, which also equals the number of items
        /// loaded so far in a stepwise load.
        /// </summary>
        public static int LoadingCount { get; private set; }
        public static int ContentCount { get; private set; }
        public static string CurrentFile { get; private set; }
        public static string CurrentContentType { get; private set; }
        #endregion
        #region Methods
        /// <summary>
        /// Replaces all four dictionaries, so entries from earlier loads are forgotten here even
        /// though the content manager may still hold the assets.
        /// </summary>
        public static void InitialiseContent( string contentXml )
        {
            string text = File.ReadAllText( contentXml );
            Configuration = ContentConfiguration.Deserialise( text );
            Effects = new Dictionary<string, Effect>();
            Models = new Dictionary<string, Model>();
            Texture2Ds = new Dictionary<string, Texture2D>();
            Fonts = new Dictionary<string, SpriteFont>();
        }
        /// <summary>
        /// Queues the group's items in the fixed order effects, models, textures, fonts without
        /// loading any of them. For a group with two effects and three fonts, ContentCount becomes
        /// 5 and LoadNextItem loads the two effects first.
        /// </summary>
        public static void PreLoadGroup( string groupName )
        {
            LoadingCount = 0;
            itemsToLoad.Clear();
            LoadItemType( groupName, "Effect" );
            LoadItemType( groupName, "Model" );
            LoadItemType( groupName, "Texture2D" );
            LoadItemType( groupName, "Font" );
            ContentCount = itemsToLoad.Count;
        }
        /// <summary>
        /// The caller must stop once LoadingCount reaches ContentCount; one more call indexes past
        /// the end of the list and throws.
        /// </summary>
        public static void LoadNextItem()
        {
            LoadItem( itemsToLoad[LoadingCount] );
            LoadingCount++;
        }
        /// <summary>
        /// Shares the queue with PreLoadGroup, so a stepwise load in progress is discarded;
        /// ContentCount is left unchanged and LoadingCount stays 0.
        /// </summary>
        public static void LoadAll( string groupName )
        {
            LoadingCount = 0;
            itemsToLoad.Clear();
            LoadItemType( groupName, "Effect" );
            LoadItemType( groupName, "Model" );
            LoadItemType( groupName, "Texture2D" );
            LoadItemType( groupName, "Font" );
            foreach( ContentItem item in itemsToLoad )
            {
                LoadItem( item );
            }
        }
        private static List<ContentItem> itemsToLoad = new List<ContentItem>();
        private static void LoadItemType( string groupName, string itemType )
        {
            // First throws if no group has that name, and names are compared case-sensitively.
            var group = Configuration.Groups.Where( n => ( n.Name == groupName ) ).First();
            // Items whose type is none of the four strings passed in by the callers are never
            // queued.
            var items = group.ContentItems.Where( n => ( n.ContentType == itemType ) );
            itemsToLoad.AddRange( items.ToArray() );
        }
        private static void LoadItem( ContentItem item )
        {
            // Each Add throws on a key already present, so loading a group again without unloading
            // it, or two items of the same type sharing a key, fails partway.
            switch( item.ContentType )
            {
                case "Effect":
                    CurrentContentType = "Effects";
                    Effect effect = GameInformation.Game.Content.Load<Effect>( item.FileLocation );
                    Effects.Add( item.ContentKey, effect );
                    break;
                case "Model":
                    CurrentContentType = "Models";
                    Model model = GameInformation.Game.Content.Load<Model>( item.FileLocation );
                    Models.Add( item.ContentKey, model );
                    break;
                case "Texture2D":
                    CurrentContentType = "2D Textures";
                    Texture2D texture = GameInformation.Game.Content.Load<Texture2D>( item.FileLocation );
                    Texture2Ds.Add( item.ContentKey, texture );
                    break;
                case "Font":
                    CurrentContentType = "Fonts";
                    SpriteFont spriteFont = GameInformation.Game.Content.Load<SpriteFont>( item.FileLocation );
                    Fonts.Add( item.ContentKey, spriteFont );
                    break;
            }
            // Set after the load, so it names the last item finished, not one in progress; an item
            // with an unmatched type still updates it.
            CurrentFile = item.FileLocation;
        }
        /// <summary>
        /// Each helper looks the group up again, so an unknown name throws in the first one, before
        /// anything is removed.
        /// </summary>
        public static void UnloadGroup( string groupName )
        {
            UnloadEffects( groupName );
            UnloadModels( groupName );
            UnloadTextures( groupName );
            UnloadFonts( groupName );
        }
        private static void UnloadEffects( string groupName )
        {
            var group = Configuration.Groups.Where( n => ( n.Name == groupName ) ).First();
            var items = group.ContentItems.Where( n => ( n.ContentType == "Effect" ) );
            foreach( ContentItem item in items )
            {
                // Unloaded through the game's content manager, which disposes it and drops its
                // cached copy, so a later load reads the file again. Other holders of this effect
                // see a disposed object. The manager caches under the name with '/' separators
                // and UnloadAsset does not convert a '\' itself.
                GameInformation.Game.Content.UnloadAsset( item.FileLocation.Replace( '\\', '/' ) );
                Effects.Remove( item.ContentKey );
            }
        }
        private static void UnloadModels( string groupName )
        {
            var group = Configuration.Groups.Where( n => ( n.Name == groupName ) ).First();
            var items = group.ContentItems.Where( n => ( n.ContentType == "Model" ) );
            foreach( ContentItem item in items )
            {
                // Only the dictionary entry is removed; the content manager keeps its cached
                // model, so a later load of the same file returns that cached object.
                Models.Remove( item.ContentKey );
            }
        }
        private static void UnloadTextures( string groupName )
        {
            var group = Configuration.Groups.Where( n => ( n.Name == groupName ) ).First();
            var items = group.ContentItems.Where( n => ( n.ContentType == "Texture2D" ) );
            foreach( ContentItem item in items )
            {
                // As with effects, the content manager disposes it and forgets its cached copy.
                GameInformation.Game.Content.UnloadAsset( item.FileLocation.Replace( '\\', '/' ) );
                Texture2Ds.Remove( item.ContentKey );
            }
        }
        private static void UnloadFonts( string groupName )
        {
            var group = Configuration.Groups.Where( n => ( n.Name == groupName ) ).First();
            var items = group.ContentItems.Where( n => ( n.ContentType == "Font" ) );
            foreach( ContentItem item in items )
            {
                // As with models, the font stays cached in the content manager.
                Fonts.Remove( item.ContentKey );
            }
        }
        #endregion
    }
}
