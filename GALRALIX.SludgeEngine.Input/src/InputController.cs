/*
 * Maps game actions to keyboard keys from a supplied configuration and answers whether an action's
 * key is held, by reading the live keyboard state on each query.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using GALRALIX.SludgeEngine.Base;
using GALRALIX.SludgeEngine.Base.GlobalContent;

namespace GALRALIX.SludgeEngine.Input
{
    public class InputController : IInputControllerService, IGameComponent
    {
        /// <summary>
        /// Mapping actions to keys
        /// </summary>
        private Dictionary<Actions, Keys> keyMappings = new Dictionary<Actions, Keys>();

        public Dictionary<Actions, Keys> KeyMappings
        {
            get { return keyMappings; }
            set { keyMappings = value; }
        }

        public InputController(InputConfiguration config)
        {
            foreach (InputItem item in config.Items)
            {
                // Dictionary.Add throws if the configuration lists the same action twice.
                keyMappings.Add(item.Action, item.Key);
            }
        }


        public bool IsKeyDown(Actions action)
        {
            // An action with no mapping throws KeyNotFoundException.
            return Keyboard.GetState().IsKeyDown(keyMappings[action]);
        }


        public void Initialize()
        {
        }
    }
}
