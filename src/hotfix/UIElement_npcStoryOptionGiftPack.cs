/*
 * Lifecycle hooks of the gift-pack UI element. __init casts the element data to its typed control,
 * and __addEvent clears drag handling on the root. The other hooks are empty.
 */
namespace hotfix
{
    public partial class UIElement_npcStoryOptionGiftPack
    {
        private void __init() {
            _control = (UIElement.npcStoryOptionGiftPack)data;
        }

        private void __addEvent() {
            DragControl.ClearDragHandler(root.gameObject);
        }

        private void __removeEvent() {
        }

        private void __onRegistered() {
        }

        private void __onDisable() {
        }

        private void __onEnable() {
        }

        private void __onHide() {
        }

        private void __onShow() {
        }

        private void __onUpdate(int delta) {
        }

        private void __onOpen() {
        }

        private void __onClose() {
        }

        private void __dispose() {
        }

        /// <summary>
        /// Typed view of data, assigned in __init.
        /// </summary>
        private UIElement.npcStoryOptionGiftPack _control;
    }
}
