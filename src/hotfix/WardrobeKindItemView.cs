/*
 * Wraps one wardrobe category tab: it binds a kind config by id, forwards clicks with that config
 * to the owner's handler, and switches icons for sex and selection state.
 */
using System;
using ShineEngine;

namespace hotfix
{
    public class WardrobeKindItemView
    {
        private UIElement_wardrobeTypeItem _model;
        private GWardrobeKindConfig _config;
        private Action<GWardrobeKindConfig> _clickHandler;

        /// <summary>
        /// The tab is shown only when the config's kindIsShow flag is set, and the number label
        /// always starts hidden.
        /// </summary>
        public WardrobeKindItemView(UIElement_wardrobeTypeItem model, int id,
            Action<GWardrobeKindConfig> clickHandler)
        {
            _model = model;
            _config = GWardrobeKindConfig.getG(id);
            _model.btn.click = OnBtnClick;
            _clickHandler = clickHandler;
            _model.Text_number.setActive(false);
            _model.setActive(_config.kindIsShow);
        }

        public void OnBtnClick()
        {
            _clickHandler?.Invoke(_config);
        }

        /// <summary>
        /// 2 selects the woman icons and 1 the default icons. Any other value leaves the current
        /// textures unchanged.
        /// </summary>
        public void SetSex(int sexType)
        {
            if (sexType == 2)
            {
                _model.choose_tex.load(_config.womanChooseKindIcon);
                _model.normal_tex.load(_config.womanKindIcon);
            }
            else if (sexType == 1)
            {
                _model.choose_tex.load(_config.chooseKindIcon);
                _model.normal_tex.load(_config.defaultKindIcon);
            }
        }

        /// <summary>
        /// Selected shows the choose background and texture; unselected shows the normal pair.
        /// Exactly one pair is visible at a time.
        /// </summary>
        public void SetSelectState(bool isSelect)
        {
            _model.choose.setActive(isSelect);
            _model.choose_tex.setActive(isSelect);

            _model.normal.setActive(!isSelect);
            _model.normal_tex.setActive(!isSelect);
        }
        
        /// <summary>
        /// The red point is hidden whatever HasSelfKindNews returns for this hero and kind.
        /// </summary>
        public void RefreshRedPoint(int heroId)
        {
            HGameC.player.wardrobe.HasSelfKindNews(heroId,_config.id);
            _model.redPoint.setActive(false);
        }
    }
}
