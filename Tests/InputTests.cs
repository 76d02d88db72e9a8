/*
 * Builds InputController from a parsed InputConfiguration. The shipped Content/input.xml must map
 * every action, and a list that names one action twice or leaves one out must fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Input;
using GALRALIX.SludgeEngine.Base;
using GALRALIX.SludgeEngine.Base.GlobalContent;
using GALRALIX.SludgeEngine.Input;
using Xunit;

namespace Tests
{
    public class InputTests
    {
        [Fact]
        public void EveryActionIsMappedFromTheInputXml()
        {
            using (TestGame game = new TestGame())
            {
                InputConfiguration configuration = InputConfiguration.Deserialise(File.ReadAllText("Content/input.xml"));
                InputController controller = new InputController(configuration);
                IInputControllerService input = game.Add<IInputControllerService>(controller);
                game.RunOneFrame();

                // Assert.Equal compares in order, so the keys must be every action, each once, in
                // the enum's order.
                Assert.Equal(Enum.GetValues<Actions>(), controller.KeyMappings.Keys);
                Assert.Equal(Keys.Escape, controller.KeyMappings[Actions.Escape]);
                Assert.False(input.IsKeyDown(Actions.Escape));
            }
        }

        [Fact]
        public void ActionListedTwiceOrNotAtAllThrows()
        {
            InputConfiguration twice = InputConfiguration.Deserialise(
                "<InputConfiguration><InputItems><InputItem><Action>Ship</Action><Key>D1</Key></InputItem>" +
                "<InputItem><Action>Ship</Action><Key>D2</Key></InputItem></InputItems></InputConfiguration>");
            // A repeated action fails as soon as the controller is built.
            Assert.Throws<ArgumentException>(() => new InputController(twice));

            // An action the list leaves out fails only when it is asked for, with
            // KeyNotFoundException rather than false.
            InputController once = new InputController(new InputConfiguration { Items = twice.Items.GetRange(0, 1) });
            Assert.Throws<KeyNotFoundException>(() => once.IsKeyDown(Actions.Tank));
        }
    }
}
