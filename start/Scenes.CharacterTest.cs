// The host (not the engine): the character sandbox (001_SollaRix/src/SollaRix/CharacterTest), a scene of its own that
// the host registers and starts on request (--character-test): a character whose keys (space, R, A, D, W, S, Q, F, E,
// Return) set its Animator's triggers, with its movement loop and path drawer, and the camera that follows it. The
// Animator controller asset whose states run the movement behaviours isn't in the repository, so no state runs.
using SollaRix.CharacterTest.Experimental;
using SollaRix.CharacterTest.Experimental.Actions;
using SollaRix.CharacterTest.Movement;
using UnityEngine;

namespace SollaRix.Start
{
    public static partial class Scenes
    {
        public const string CharacterTestSceneName = "CharacterTest";

        /// <summary>After the client's two scenes.</summary>
        public const int CharacterTestSceneIndex = 2;

        static partial void RegisterCharacterTestScene()
        {
            EngineHost.RegisterScene(CharacterTestSceneName, CharacterTestSceneIndex, BuildCharacterTestScene);
        }

        private static void BuildCharacterTestScene()
        {
            // The character's parts find each other on its object.
            var character = new GameObject("Character");
            var actions = character.AddComponent<CharacterActionsControllerComponent>();
            SetField(actions, "_animator", character.AddComponent<Animator>());
            SetField(character.AddComponent<KeyboardCharacterInputControllerComponent>(), "_controller", actions);
            character.AddComponent<CharacterMovementController>();
            SetField(character.AddComponent<DebugTransformPathDrawerComponent>(), "_target", character.transform);

            var camera = new GameObject("Camera");
            camera.AddComponent<UnityEngine.Camera>();
            SetField(camera.AddComponent<DebugAttachSceneViewCameraToTransformComponent>(), "_target", character.transform);
        }
    }
}
