/*
 * Marks where the currently held car part attaches by placing a wireframe cube at the matching
 * trigger collider. Mod_OnLoad caches the global ItemPivot variable, and each Update calls
 * ValidateIsHoldingPart, then moves the cube if a part is held. The part is matched by scanning
 * every "assembly" PlayMaker FSM for a GetChild action naming it. The color and scale settings and
 * each successful grab feed UpdateHitbox, which recolors the cube and sizes it to that trigger.
 * The cube is created on first use and later only toggled active.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using MSCLoader;
using UnityEngine;

namespace AttachmentPoints
{
    public class AttachmentPoints : Mod
    {
        public override string ID => "AttachmentPoints";
        public override string Name => "AttachmentPoints";
        public override string Author => "Jon.D";
        public override string Version => "1.1";
        public override string Description => "Shows attachment points";

        private FsmGameObject _itemPivot;
        private bool _isHoldingAnyObject;
        private bool _isHoldingCartPart;

        private GameObject _attachmentCube;
        private AttachmentPointRenderer _attachmentCubeRenderer;
        private Collider _attachmentCollider;

        private SettingsColorPicker _hitboxColor;
        private SettingsSlider _hitboxScale;

        public override void ModSetup()
        {
            SetupFunction(Setup.OnLoad, Mod_OnLoad);
            SetupFunction(Setup.Update, Mod_Update);
            SetupFunction(Setup.ModSettings, Mod_Settings);
            // The cube does not exist yet when settings load, so this call returns early; the
            // values apply once a part is first grabbed.
            SetupFunction(Setup.OnModSettingsLoaded, UpdateHitbox);
        }

        private void Mod_Settings()
        {
            Settings.AddHeader(this, "Misc");
            _hitboxColor = Settings.AddColorPickerRGB("hitbox.color", "Hitbox Color", new Color32(0, 255, 0, 255),
                UpdateHitbox);
            _hitboxScale = Settings.AddSlider("hitbox.scale", "Hitbox Scale", 1, 10, 1.5f, UpdateHitbox);
        }

        private void UpdateHitbox()
        {
            if (_attachmentCubeRenderer == null) return;
            var hitboxColor = _hitboxColor.GetValue();
            var scale = _hitboxScale.GetValue();

            _attachmentCubeRenderer.Color = new Color(
                hitboxColor.r / 255f,
                hitboxColor.g / 255f,
                hitboxColor.b / 255f
            );

            if (_attachmentCollider != null)
            {
                // bounds.size is the trigger's world-space box, and the primitive cube is 1 unit,
                // so a 0.2 x 0.1 x 0.3 trigger at the default scale 1.5 gives a 0.3 x 0.15 x 0.45
                // cube.
                _attachmentCube.transform.localScale = _attachmentCollider.bounds.size * scale;
            }
        }

        private void Mod_OnLoad()
        {
            _itemPivot = PlayMakerGlobals.Instance.Variables.GetFsmGameObject("ItemPivot");
        }

        private void Mod_Update()
        {
            if (!ValidateIsHoldingPart())
                return;
            TransformAttachmentCube();
        }

        private void OnItemReleased()
        {
            if (_isHoldingCartPart)
            {
                DisableAttachmentCube();
            }

            _isHoldingAnyObject = false;
            _isHoldingCartPart = false;
            // Clearing the collider keeps TransformAttachmentCube and UpdateHitbox from acting on
            // the previous part's trigger.
            _attachmentCollider = null;
        }

        private void OnCartPartGrabbed(GameObject part)
        {
            foreach (var fsm in PlayMakerFSM.FsmList)
            {
                if (!fsm.FsmName.Equals("assembly", StringComparison.OrdinalIgnoreCase))
                    continue;
                var state = fsm.GetState("Find correct part");
                if (state == null)
                    continue;
                // Actions must be loaded before the Actions array can be searched.
                if (!state.ActionsLoaded)
                    state.LoadActions();
                foreach (var action in state.Actions)
                {
                    if (!(action is GetChild getChildAction))
                        continue;
                    // The part counts as matching only when its name equals the GetChild childName
                    // exactly, case included.
                    if (!getChildAction.childName.Value.Equals(part.name))
                        continue;
                    var checkifnullAction = state.Actions.FirstOrDefault(act => act is GameObjectIsNull);
                    // A state without a GameObjectIsNull action is abandoned here, and the search
                    // moves on to the next FSM.
                    if (checkifnullAction == null)
                        break;
                    // Only the first trigger collider on the FSM's own GameObject is used as the
                    // attachment point.
                    var trigger = fsm.GetComponents<Collider>().FirstOrDefault(c => c.isTrigger);
                    if (trigger == null)
                        continue;

                    _isHoldingCartPart = true;
                    _attachmentCollider = trigger;
                    EnableAttachmentCube();
                    // Runs after EnableAttachmentCube, so a freshly created cube gets its color
                    // and size immediately.
                    UpdateHitbox();
                    return;
                }
            }
        }

        private void EnableAttachmentCube()
        {
            if (_attachmentCube == null)
            {
                _attachmentCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                _attachmentCubeRenderer = _attachmentCube.AddComponent<AttachmentPointRenderer>();
                var c = _attachmentCube.GetComponent<Collider>();
                // The marker's own box collider is disabled so it does not take part in physics.
                if (c != null) c.enabled = false;
            }
            else
                _attachmentCube.SetActive(true);
        }

        private void DisableAttachmentCube()
        {
            _attachmentCube?.SetActive(false);
        }

        private void TransformAttachmentCube()
        {
            if (_attachmentCollider == null) return;
            var trigTransform = _attachmentCollider.transform;
            var position = trigTransform.position;
            // Only the position follows the trigger; the cube keeps its own rotation, which
            // matches the axis-aligned bounds used for its scale.
            _attachmentCube.transform.position = position;
        }

        private bool ValidateIsHoldingPart()
        {
            var isPivotFilled =
                _itemPivot?.Value?.gameObject != null && _itemPivot.Value.gameObject.transform.childCount != 0;
            // Work happens only when the pivot changes between empty and filled, so the FSM scan
            // runs once per grab and later frames reuse the cached result.
            if (isPivotFilled == _isHoldingAnyObject)
                return _isHoldingCartPart;
            if (!isPivotFilled)
            {
                OnItemReleased();
                return false;
            }

            _isHoldingAnyObject = true;
            // Only the pivot's first child is examined as the held item.
            var heldPart = _itemPivot.Value.gameObject.transform.GetChild(0).gameObject;
            var isCartPart = heldPart.tag.Equals("part", StringComparison.OrdinalIgnoreCase);
            // A held non-part leaves _isHoldingAnyObject true, so no further check runs until it
            // is released.
            if (!isCartPart)
                return false;
            OnCartPartGrabbed(heldPart);
            return _isHoldingCartPart;
        }
    }
}
