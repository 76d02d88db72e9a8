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
    }
}
