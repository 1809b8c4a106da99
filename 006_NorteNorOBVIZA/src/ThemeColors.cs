/*
 * Provides the application's palette as static Color fields, with a matching SolidColorBrush
 * property for each field, all resolved when the type is first touched. The static constructor
 * first assigns a set RGB palette. It then checks SystemParameters.HighContrast and, only when
 * that is on, reassigns the same groups in the same order from SystemColors. Because the fields
 * are readonly and the constructor runs once per application domain, the choice between the two
 * palettes holds for the rest of the run. Each brush property builds a new brush from its field on
 * every read, so each caller owns the instance it gets.
 */
using System.Windows;
using System.Windows.Media;

namespace NorteNor.OBVIZA
{
	/// <summary>
	/// Defines the application colors. Supports high contrast.
	/// </summary>
	public static class ThemeColors
	{
		/// <summary>
		/// Color is a value type, so every read hands out a copy. Because the fields are readonly,
		/// only the static constructor below can assign them. Even setting one channel from
		/// outside, such as AccentColor.R, fails to compile. The class therefore acts as a table of
		/// constants whose contents depend on a single decision made at type initialization.
		/// </summary>
		public static readonly Color AccentColor;
		/// <summary>
		/// In the default palette the accent trio steps from light to dark: light is (98, 227,
		/// 255), the base is (0, 203, 242) and dark is (1, 125, 187). Under high contrast all three
		/// collapse to the system control text color, so any difference between them exists only in
		/// the default palette.
		/// </summary>
		public static readonly Color AccentLightColor;
		public static readonly Color AccentDarkColor;
		/// <summary>
		/// The two accent text colors default to (2, 2, 2) and (255, 255, 255). High contrast sets
		/// both to the system control background color, so a consumer that picks one of them for
		/// legibility gets the same value either way in that mode.
		/// </summary>
		public static readonly Color AccentTextDarkColor;
		public static readonly Color AccentTextLightColor;
		/// <summary>
		/// ForegroundColor and BackgroundColor are the general pair: (2, 2, 2) on (255, 255, 255)
		/// by default, and the system window text and window colors under high contrast. Many
		/// control-specific fields carry the same default literals, but each is a separate
		/// assignment, so editing this pair does not move them.
		/// </summary>
		public static readonly Color ForegroundColor;
		public static readonly Color BackgroundColor;
		/// <summary>
		/// Group surfaces default to (250, 250, 250) with a (242, 242, 242) border. These fields
		/// are distinct from GroupBoxBorderColor further down, which defaults to (1, 125, 187).
		/// GroupBorderColor and GroupBoxBorderColor both become window-frame under high contrast.
		/// </summary>
		public static readonly Color GroupBackgroundColor;
		public static readonly Color GroupBorderColor;
		/// <summary>
		/// Validation colors come in two groups. The popup pair defaults to white text on a (229,
		/// 57, 53) background. The control's own colors default to a (255, 250, 250) fill with a
		/// (255, 94, 94) border that deepens to (229, 57, 53) when selected. High contrast replaces
		/// the reds with the system highlight color and the fill with the window color.
		/// </summary>
		public static readonly Color ValidationPopupBackgroundColor;
		public static readonly Color ValidationPopupForegroundColor;
		public static readonly Color ValidationControlBackgroundColor;
		public static readonly Color ValidationControlBorderColor;
		public static readonly Color ValidationControlBorderSelectedColor;
		/// <summary>
		/// Each button variant declares a grid of foreground, background and border, each for the
		/// rest, hover and pressed states. For the primary button, background and border run (0,
		/// 203, 242) at rest, (98, 227, 255) on hover and (0, 185, 229) when pressed. The border
		/// matches the background in each state, so it does not stand out from the fill until high
		/// contrast turns it to window-frame.
		/// </summary>
		public static readonly Color ButtonPrimaryForegroundColor;
		public static readonly Color ButtonPrimaryForegroundHoverColor;
		public static readonly Color ButtonPrimaryForegroundPressedColor;
		public static readonly Color ButtonPrimaryBackgroundColor;
		public static readonly Color ButtonPrimaryBackgroundHoverColor;
		public static readonly Color ButtonPrimaryBackgroundPressedColor;
		public static readonly Color ButtonPrimaryBorderColor;
		public static readonly Color ButtonPrimaryBorderHoverColor;
		public static readonly Color ButtonPrimaryBorderPressedColor;
		/// <summary>
		/// The secondary grid uses greys in the default palette: (232, 232, 232), (204, 204, 204)
		/// and (165, 168, 168) for rest, hover and pressed, with the border again equal to the
		/// background. Its foreground stays (2, 2, 2) in all three states. Only the high-contrast
		/// palette varies it, to highlight text on hover.
		/// </summary>
		public static readonly Color ButtonSecondaryForegroundColor;
		public static readonly Color ButtonSecondaryForegroundHoverColor;
		public static readonly Color ButtonSecondaryForegroundPressedColor;
		public static readonly Color ButtonSecondaryBackgroundColor;
		public static readonly Color ButtonSecondaryBackgroundHoverColor;
		public static readonly Color ButtonSecondaryBackgroundPressedColor;
		public static readonly Color ButtonSecondaryBorderColor;
		public static readonly Color ButtonSecondaryBorderHoverColor;
		public static readonly Color ButtonSecondaryBorderPressedColor;
		/// <summary>
		/// Danger buttons default to white text on (255, 94, 94), darkening to (229, 57, 53) on
		/// hover and (211, 47, 47) when pressed. The rest value equals ValidationControlBorderColor
		/// and the hover value equals ValidationPopupBackgroundColor, but each is its own literal.
		/// High contrast maps danger to the active caption pair rather than to any red.
		/// </summary>
		public static readonly Color ButtonDangerForegroundColor;
		public static readonly Color ButtonDangerForegroundHoverColor;
		public static readonly Color ButtonDangerForegroundPressedColor;
		public static readonly Color ButtonDangerBackgroundColor;
		public static readonly Color ButtonDangerBackgroundHoverColor;
		public static readonly Color ButtonDangerBackgroundPressedColor;
		public static readonly Color ButtonDangerBorderColor;
		public static readonly Color ButtonDangerBorderHoverColor;
		public static readonly Color ButtonDangerBorderPressedColor;
		/// <summary>
		/// One disabled set serves the button variants; none of its fields distinguishes primary,
		/// secondary or danger. Defaults are a (204, 204, 204) fill and border with (168, 168, 168)
		/// text. High contrast uses window for the fill and gray text for both the text and the
		/// border.
		/// </summary>
		public static readonly Color ButtonDisabledBackgroundColor;
		public static readonly Color ButtonDisabledForegroundColor;
		public static readonly Color ButtonDisabledBorderColor;
		/// <summary>
		/// The flat set has no resting background or border field, only hover and pressed ones,
		/// plus a foreground for all three states. By default hover is grey (204, 204, 204) and
		/// pressed is the accent (0, 203, 242). Under high contrast hover is the window color and
		/// pressed is the highlight color.
		/// </summary>
		public static readonly Color ButtonFlatForegroundColor;
		public static readonly Color ButtonFlatForegroundHoverColor;
		public static readonly Color ButtonFlatForegroundPressedColor;
		public static readonly Color ButtonFlatBackgroundHoverColor;
		public static readonly Color ButtonFlatBackgroundPressedColor;
		public static readonly Color ButtonFlatBorderHoverColor;
		public static readonly Color ButtonFlatBorderPressedColor;
		/// <summary>
		/// Circle buttons default to a white fill with a (1, 125, 187) border. Hover and pressed
		/// share the fill (203, 242, 251) and differ only in border, (98, 227, 255) against (0,
		/// 185, 229). High contrast keeps the fill as window in all states and signals hover and
		/// pressed only through a highlight-colored border.
		/// </summary>
		public static readonly Color ButtonCircleForegroundColor;
		public static readonly Color ButtonCircleForegroundHoverColor;
		public static readonly Color ButtonCircleForegroundPressedColor;
		public static readonly Color ButtonCircleBackgroundColor;
		public static readonly Color ButtonCircleBackgroundHoverColor;
		public static readonly Color ButtonCircleBackgroundPressedColor;
		public static readonly Color ButtonCircleBorderColor;
		public static readonly Color ButtonCircleBorderHoverColor;
		public static readonly Color ButtonCircleBorderPressedColor;
		/// <summary>
		/// The badge pair and the union pair below have the same defaults, white on (1, 125, 187),
		/// and the same high-contrast mapping, highlight text on highlight. They are separate
		/// fields, so either pair can change without the other.
		/// </summary>
		public static readonly Color ButtonCircleBadgeForegroundColor;
		public static readonly Color ButtonCircleBadgeBackgroundColor;
		public static readonly Color ButtonCircleUnionForegroundColor;
		public static readonly Color ButtonCircleUnionBackgroundColor;
		/// <summary>
		/// Text box colors cover the field itself, its embedded button and its placeholder text.
		/// Defaults are (2, 2, 2) text on white behind a (204, 204, 204) border that turns to the
		/// accent (0, 203, 242) when selected. In the disabled state, text changes to (103, 103,
		/// 103) and the fill to (242, 242, 242). The date picker group repeats this whole set in
		/// both palettes.
		/// </summary>
		public static readonly Color TextBoxForegroundColor;
		public static readonly Color TextBoxForegroundDisabledColor;
		public static readonly Color TextBoxBackgroundColor;
		public static readonly Color TextBoxBackgroundDisabledColor;
		public static readonly Color TextBoxBorderColor;
		public static readonly Color TextBoxBorderSelectedColor;
		/// <summary>
		/// The embedded button's foreground goes from (2, 2, 2) at rest to the accent (0, 203, 242)
		/// on hover and (0, 185, 229) when pressed. The placeholder uses (101, 107, 117). Under
		/// high contrast the placeholder becomes control text, the same as the button's rest color.
		/// </summary>
		public static readonly Color TextBoxButtonForegroundColor;
		public static readonly Color TextBoxButtonForegroundHoverColor;
		public static readonly Color TextBoxButtonForegroundPressedColor;
		public static readonly Color TextBoxButtonForegroundDisabledColor;
		public static readonly Color TextBoxPlaceholderForegroundColor;
		/// <summary>
		/// Check box and radio button borders share one scheme. Checked follows the accent (0, 203,
		/// 242), with (98, 227, 255) on hover and (0, 185, 229) when pressed. Unchecked is (101,
		/// 107, 117), lightening to (169, 173, 181) on hover and returning to (101, 107, 117) when
		/// pressed. Under high contrast all of these border states become window-frame, so checked
		/// and unchecked no longer differ by border color.
		/// </summary>
		public static readonly Color CheckBoxForegroundColor;
		public static readonly Color CheckBoxForegroundDisabledColor;
		public static readonly Color CheckBoxBackgroundColor;
		public static readonly Color CheckBoxBorderCheckedColor;
		public static readonly Color CheckBoxBorderCheckedHoverColor;
		public static readonly Color CheckBoxBorderCheckedPressedColor;
		public static readonly Color CheckBoxBorderUncheckedColor;
		public static readonly Color CheckBoxBorderUncheckedHoverColor;
		public static readonly Color CheckBoxBorderUncheckedPressedColor;
		public static readonly Color CheckBoxBorderDisabledColor;
		/// <summary>
		/// Radio buttons have no background field, unlike check boxes. The rest of the set mirrors
		/// the check box values in both palettes, field for field.
		/// </summary>
		public static readonly Color RadioButtonForegroundColor;
		public static readonly Color RadioButtonForegroundDisabledColor;
		public static readonly Color RadioButtonBorderCheckedColor;
		public static readonly Color RadioButtonBorderCheckedHoverColor;
		public static readonly Color RadioButtonBorderCheckedPressedColor;
		public static readonly Color RadioButtonBorderUncheckedColor;
		public static readonly Color RadioButtonBorderUncheckedHoverColor;
		public static readonly Color RadioButtonBorderUncheckedPressedColor;
		public static readonly Color RadioButtonBorderDisabledColor;
		/// <summary>
		/// The switch outline of the toggle reuses the check box border values for each checked or
		/// unchecked, hover or pressed state, with a white inner fill. When disabled, the point is
		/// (168, 168, 168) and the switch (232, 232, 232). High contrast maps these two to gray
		/// text and window-frame.
		/// </summary>
		public static readonly Color ToggleButtonForegroundColor;
		public static readonly Color ToggleButtonForegroundDisabledColor;
		public static readonly Color ToggleButtonSwitchCheckedColor;
		public static readonly Color ToggleButtonSwitchCheckedHoverColor;
		public static readonly Color ToggleButtonSwitchCheckedPressedColor;
		public static readonly Color ToggleButtonSwitchUncheckedColor;
		public static readonly Color ToggleButtonSwitchUncheckedHoverColor;
		public static readonly Color ToggleButtonSwitchUncheckedPressedColor;
		public static readonly Color ToggleButtonSwitchBackgroundColor;
		public static readonly Color ToggleButtonSwitchPointDisabledColor;
		public static readonly Color ToggleButtonSwitchDisabledColor;
		/// <summary>
		/// Progress bars default to the accent (0, 203, 242) for the filled part, changing to (0,
		/// 150, 214) when completed. The track is (232, 232, 232) with a border of the same grey.
		/// Under high contrast both fill states are the highlight color, so completion shows no
		/// color change in that mode.
		/// </summary>
		public static readonly Color ProgressBarForegroundColor;
		public static readonly Color ProgressBarForegroundCompletedColor;
		public static readonly Color ProgressBarBackgroundColor;
		public static readonly Color ProgressBarBorderColor;
		/// <summary>
		/// Slider defaults are a (168, 168, 168) track, an accent thumb that lightens to (98, 227,
		/// 255) on hover and darkens to (0, 185, 229) when pressed, a (0, 150, 214) selection, and
		/// (135, 135, 135) for a disabled thumb. High contrast uses highlight for the thumb in all
		/// three enabled states and the system active border color for the selection.
		/// </summary>
		public static readonly Color SliderForegroundColor;
		public static readonly Color SliderForegroundDisabledColor;
		public static readonly Color SliderBackgroundColor;
		public static readonly Color SliderBackgroundDisabledColor;
		public static readonly Color SliderThumbColor;
		public static readonly Color SliderThumbHoverColor;
		public static readonly Color SliderThumbPressedColor;
		public static readonly Color SliderThumbDisabledColor;
		public static readonly Color SliderSelectionColor;
		/// <summary>
		/// Combo box colors split into the closed box, its drop-down button, the popup and the
		/// items. The closed box matches the text box defaults: a white fill, a (204, 204, 204)
		/// border and an accent border while editing. The drop-down button is grey (204, 204, 204)
		/// at rest and (2, 2, 2) on hover and press, with a (242, 242, 242) pressed background.
		/// </summary>
		public static readonly Color ComboBoxForegroundColor;
		public static readonly Color ComboBoxForegroundDisabledColor;
		public static readonly Color ComboBoxBackgroundColor;
		public static readonly Color ComboBoxBackgroundDisabledColor;
		public static readonly Color ComboBoxBorderColor;
		public static readonly Color ComboBoxBorderEditingColor;
		public static readonly Color ComboBoxButtonForegroundColor;
		public static readonly Color ComboBoxButtonForegroundHoverColor;
		public static readonly Color ComboBoxButtonForegroundPressedColor;
		public static readonly Color ComboBoxButtonBackgroundPressedColor;
		public static readonly Color ComboBoxPopupBackgroundColor;
		public static readonly Color ComboBoxPopupBorderColor;
		public static readonly Color ComboBoxPlaceholderForegroundColor;
		/// <summary>
		/// By default, item text is (2, 2, 2) for the rest, highlighted and selected states alike,
		/// so state shows only through the background. That background is (232, 232, 232) when
		/// highlighted, (98, 227, 255) when selected and (0, 185, 229) when selected and
		/// highlighted. Disabled items use (160, 160, 160). High contrast puts highlight text on
		/// highlight for all three active states.
		/// </summary>
		public static readonly Color ComboBoxItemForegroundColor;
		public static readonly Color ComboBoxItemForegroundHighlightedColor;
		public static readonly Color ComboBoxItemForegroundSelectedColor;
		public static readonly Color ComboBoxItemForegroundSelectedHighlightedColor;
		public static readonly Color ComboBoxItemForegroundDisabledColor;
		public static readonly Color ComboBoxItemBackgroundHighlightedColor;
		public static readonly Color ComboBoxItemBackgroundSelectedColor;
		public static readonly Color ComboBoxItemBackgroundSelectedHighlightedColor;
		/// <summary>
		/// List box items use the same default backgrounds as combo box items, plus a separate
		/// (232, 232, 232) value for a selected but disabled item. Under high contrast, hover keeps
		/// window text on window, so hovering alone gives no color change. Selection switches to
		/// highlight text on highlight.
		/// </summary>
		public static readonly Color ListBoxBorderColor;
		public static readonly Color ListBoxItemForegroundColor;
		public static readonly Color ListBoxItemForegroundHoverColor;
		public static readonly Color ListBoxItemForegroundSelectedColor;
		public static readonly Color ListBoxItemForegroundSelectedHoverColor;
		public static readonly Color ListBoxItemForegroundDisabledColor;
		public static readonly Color ListBoxItemBackgroundHoverColor;
		public static readonly Color ListBoxItemBackgroundSelectedColor;
		public static readonly Color ListBoxItemBackgroundSelectedHoverColor;
		public static readonly Color ListBoxItemBackgroundSelectedDisabledColor;
		/// <summary>
		/// The expander uses a (250, 250, 250) panel, a (232, 232, 232) border and a (103, 103,
		/// 103) arrow. High contrast maps these to window, window-frame and control text.
		/// </summary>
		public static readonly Color ExpanderBackgroundColor;
		public static readonly Color ExpanderBorderColor;
		public static readonly Color ExpanderArrowColor;
		/// <summary>
		/// Tab headers default to (103, 103, 103) text on a (242, 242, 242) tab, with a (203, 242,
		/// 251) fill on hover. A selected tab turns to (2, 2, 2) text on white with an accent
		/// border. Under high contrast all three tab background states are the window color, so
		/// only the highlight border marks the selected tab.
		/// </summary>
		public static readonly Color TabItemForegroundColor;
		public static readonly Color TabItemForegroundSelectedColor;
		public static readonly Color TabItemForegroundDisabledColor;
		public static readonly Color TabItemBackgroundColor;
		public static readonly Color TabItemBackgroundHoverColor;
		public static readonly Color TabItemBackgroundSelectedColor;
		public static readonly Color TabItemBorderColor;
		public static readonly Color TabItemBorderSelectedColor;
		/// <summary>
		/// Scroll viewer colors cover the track, the line buttons in four states and the thumb in
		/// three. The defaults are cool greys. The track is (243, 244, 247). The buttons turn (206,
		/// 210, 216) on hover and (169, 173, 181) when pressed. The thumb is (206, 210, 216) and
		/// darkens to (169, 173, 181) on hover and press.
		/// </summary>
		public static readonly Color ScrollViewerBackgroundColor;
		public static readonly Color ScrollViewerBorderColor;
		public static readonly Color ScrollViewerButtonForegroundColor;
		public static readonly Color ScrollViewerButtonForegroundHoverColor;
		public static readonly Color ScrollViewerButtonForegroundPressedColor;
		public static readonly Color ScrollViewerButtonForegroundDisabledColor;
		public static readonly Color ScrollViewerButtonBackgroundColor;
		public static readonly Color ScrollViewerButtonBackgroundHoverColor;
		public static readonly Color ScrollViewerButtonBackgroundPressedColor;
		public static readonly Color ScrollViewerButtonBackgroundDisabledColor;
		public static readonly Color ScrollViewerButtonBorderColor;
		public static readonly Color ScrollViewerButtonBorderHoverColor;
		public static readonly Color ScrollViewerButtonBorderPressedColor;
		public static readonly Color ScrollViewerButtonBorderDisabledColor;
		/// <summary>
		/// The thumb border defaults to (205, 205, 205) at rest, which differs from the (206, 210,
		/// 216) of its fill. On hover and press it is (169, 173, 181), matching the fill in those
		/// states. High contrast uses the control color for the fill and control text for the
		/// border in all three states.
		/// </summary>
		public static readonly Color ScrollViewerThumbBackgroundColor;
		public static readonly Color ScrollViewerThumbBackgroundHoverColor;
		public static readonly Color ScrollViewerThumbBackgroundPressedColor;
		public static readonly Color ScrollViewerThumbBorderColor;
		public static readonly Color ScrollViewerThumbBorderHoverColor;
		public static readonly Color ScrollViewerThumbBorderPressedColor;
		/// <summary>
		/// Date picker values repeat the text box set in both palettes, field for field. A change
		/// meant for both controls has to be made in both groups.
		/// </summary>
		public static readonly Color DatePickerForegroundColor;
		public static readonly Color DatePickerForegroundDisabledColor;
		public static readonly Color DatePickerBackgroundColor;
		public static readonly Color DatePickerBackgroundDisabledColor;
		public static readonly Color DatePickerBorderColor;
		public static readonly Color DatePickerBorderSelectedColor;
		public static readonly Color DatePickerButtonForegroundColor;
		public static readonly Color DatePickerButtonForegroundHoverColor;
		public static readonly Color DatePickerButtonForegroundPressedColor;
		public static readonly Color DatePickerButtonForegroundDisabledColor;
		public static readonly Color DatePickerPlaceholderForegroundColor;
		/// <summary>
		/// Calendar colors cover the frame, the header, the navigation arrows and the day buttons.
		/// By default header text is (2, 2, 2) and navigation is (103, 103, 103). Both switch to
		/// the accent (0, 203, 242) on hover and (0, 185, 229) when pressed.
		/// </summary>
		public static readonly Color CalendarBorderColor;
		public static readonly Color CalendarBackgroundColor;
		public static readonly Color CalendarForegroundColor;
		public static readonly Color CalendarHeaderForegroundColor;
		public static readonly Color CalendarHeaderForegroundHoverColor;
		public static readonly Color CalendarHeaderForegroundPressedColor;
		public static readonly Color CalendarHeaderForegroundDisabledColor;
		public static readonly Color CalendarNavigationForegroundColor;
		public static readonly Color CalendarNavigationForegroundHoverColor;
		public static readonly Color CalendarNavigationForegroundPressedColor;
		public static readonly Color CalendarNavigationForegroundDisabledColor;
		/// <summary>
		/// Day buttons default to white with a (204, 204, 204) border. Hover and selected share the
		/// (203, 242, 251) fill and differ by border: (0, 185, 229) on hover and the accent (0,
		/// 203, 242) when selected. Blacked-out and inactive days both sit on (242, 242, 242) and
		/// differ only in text, (168, 168, 168) against (2, 2, 2).
		/// </summary>
		public static readonly Color CalendarButtonBorderColor;
		public static readonly Color CalendarButtonBorderHoverColor;
		public static readonly Color CalendarButtonBorderSelectedColor;
		public static readonly Color CalendarButtonBackgroundColor;
		public static readonly Color CalendarButtonBackgroundHoverColor;
		public static readonly Color CalendarButtonBackgroundSelectedColor;
		public static readonly Color CalendarButtonBackgroundBlackedOutColor;
		public static readonly Color CalendarButtonBackgroundInactiveColor;
		public static readonly Color CalendarButtonForegroundColor;
		public static readonly Color CalendarButtonForegroundHoverColor;
		public static readonly Color CalendarButtonForegroundSelectedColor;
		public static readonly Color CalendarButtonForegroundBlackedOutColor;
		public static readonly Color CalendarButtonForegroundInactiveColor;
		/// <summary>
		/// GroupBoxBorderColor is separate from GroupBorderColor. It defaults to (1, 125, 187), the
		/// same value as AccentDarkColor, while GroupBorderColor is (242, 242, 242).
		/// </summary>
		public static readonly Color GroupBoxBorderColor;
		/// <summary>
		/// Tool tips default to (2, 2, 2) text on (243, 245, 247) with a (206, 210, 216) border.
		/// Under high contrast the border takes the same info text color as the text itself.
		/// </summary>
		public static readonly Color ToolTipForegroundColor;
		public static readonly Color ToolTipBackgroundColor;
		public static readonly Color ToolTipBorderColor;
		/// <summary>
		/// The header bar and its buttons default to white on (1, 125, 187), the same value as
		/// AccentDarkColor. The header buttons' background and border both go to (0, 185, 229) on
		/// hover and (98, 227, 255) when pressed. High contrast maps the bar to the active caption
		/// pair and a hovered button to highlight.
		/// </summary>
		public static readonly Color ApplicationHeaderBackgroundColor;
		public static readonly Color ApplicationHeaderForegroundColor;
		public static readonly Color ApplicationHeaderButtonForegroundColor;
		public static readonly Color ApplicationHeaderButtonForegroundHoverColor;
		public static readonly Color ApplicationHeaderButtonForegroundPressedColor;
		public static readonly Color ApplicationHeaderButtonBackgroundColor;
		public static readonly Color ApplicationHeaderButtonBackgroundHoverColor;
		public static readonly Color ApplicationHeaderButtonBackgroundPressedColor;
		public static readonly Color ApplicationHeaderButtonBorderColor;
		public static readonly Color ApplicationHeaderButtonBorderHoverColor;
		public static readonly Color ApplicationHeaderButtonBorderPressedColor;
		/// <summary>
		/// The side menu defaults to a (21, 43, 66) surface. That value is used for its background,
		/// for both expand button backgrounds, and for the header and sub item backgrounds and the
		/// resting header border. Item text defaults to (194, 197, 200), with white for expanded
		/// and selected header items.
		/// </summary>
		public static readonly Color SideMenuBackgroundColor;
		public static readonly Color SideMenuExpandButtonForegroundColor;
		public static readonly Color SideMenuExpandButtonForegroundHoverColor;
		public static readonly Color SideMenuExpandButtonBackgroundColor;
		public static readonly Color SideMenuExpandButtonBackgroundHoverColor;
		/// <summary>
		/// The side menu has its own scroll thumb pair, (194, 197, 200) at rest and the accent (0,
		/// 203, 242) on hover. These fields are independent of the ScrollViewer thumb fields.
		/// </summary>
		public static readonly Color SideMenuScrollBarThumbColor;
		public static readonly Color SideMenuScrollBarThumbHoverColor;
		/// <summary>
		/// Header item backgrounds are (21, 43, 66) in all four default states. In the default
		/// palette, selection therefore shows through white text and the accent (0, 203, 242)
		/// selected border, not through the fill. Under high contrast the selected states switch to
		/// highlight text on a highlight fill.
		/// </summary>
		public static readonly Color SideMenuHeaderItemForegroundColor;
		public static readonly Color SideMenuHeaderItemForegroundDisabledColor;
		public static readonly Color SideMenuHeaderItemForegroundExpandedColor;
		public static readonly Color SideMenuHeaderItemForegroundSelectedColor;
		public static readonly Color SideMenuHeaderItemForegroundSelectedExpandedColor;
		public static readonly Color SideMenuHeaderItemBackgroundColor;
		public static readonly Color SideMenuHeaderItemBackgroundExpandedColor;
		public static readonly Color SideMenuHeaderItemBackgroundSelectedColor;
		public static readonly Color SideMenuHeaderItemBackgroundSelectedExpandedColor;
		public static readonly Color SideMenuHeaderItemBorderColor;
		public static readonly Color SideMenuHeaderItemBorderSelectedColor;
		/// <summary>
		/// Sub items default to (194, 197, 200) text, and the selected one uses the accent (0, 203,
		/// 242), all on an unchanged (21, 43, 66) background. High contrast gives the selected sub
		/// item highlight text on highlight.
		/// </summary>
		public static readonly Color SideMenuSubItemForegroundColor;
		public static readonly Color SideMenuSubItemForegroundDisabledColor;
		public static readonly Color SideMenuSubItemForegroundSelectedColor;
		public static readonly Color SideMenuSubItemBackgroundColor;
		public static readonly Color SideMenuSubItemBackgroundSelectedColor;
		/// <summary>
		/// Settings tiles default to a (250, 250, 250) fill that goes to (232, 232, 232) on hover
		/// and (98, 227, 255) when pressed, with the border matching the fill in each state. Under
		/// high contrast the fill stays window and only the border reacts, switching from window to
		/// window-frame on hover and press.
		/// </summary>
		public static readonly Color SettingsTileForegroundColor;
		public static readonly Color SettingsTileForegroundHoverColor;
		public static readonly Color SettingsTileForegroundPressedColor;
		public static readonly Color SettingsTileBackgroundColor;
		public static readonly Color SettingsTileBackgroundHoverColor;
		public static readonly Color SettingsTileBackgroundPressedColor;
		public static readonly Color SettingsTileBorderColor;
		public static readonly Color SettingsTileBorderHoverColor;
		public static readonly Color SettingsTileBorderPressedColor;
		/// <summary>
		/// Home tiles follow the settings tile layout but start from white. They use (232, 232,
		/// 232) for both hover and pressed, so those two states look the same in the default
		/// palette. High contrast gives them the same mapping as settings tiles.
		/// </summary>
		public static readonly Color HomeTileForegroundColor;
		public static readonly Color HomeTileForegroundHoverColor;
		public static readonly Color HomeTileForegroundPressedColor;
		public static readonly Color HomeTileBackgroundColor;
		public static readonly Color HomeTileBackgroundHoverColor;
		public static readonly Color HomeTileBackgroundPressedColor;
		public static readonly Color HomeTileBorderColor;
		public static readonly Color HomeTileBorderHoverColor;
		public static readonly Color HomeTileBorderPressedColor;

		/// <summary>
		/// Every brush property constructs a new SolidColorBrush from its color field on each read,
		/// and nothing is cached. Two reads of AccentBrush therefore return two distinct objects
		/// with equal colors, and comparing them by reference gives false. Changing the Color of
		/// one brush, for example in an animation, leaves the field and all other brushes
		/// untouched. The brushes are not frozen, so as WPF objects they belong to the thread that
		/// read the property.
		/// </summary>
		public static SolidColorBrush AccentBrush { get { return new SolidColorBrush(AccentColor); } }
		public static SolidColorBrush AccentLightBrush { get { return new SolidColorBrush(AccentLightColor); } }
		public static SolidColorBrush AccentDarkBrush { get { return new SolidColorBrush(AccentDarkColor); } }
		public static SolidColorBrush AccentTextDarkBrush { get { return new SolidColorBrush(AccentTextDarkColor); } }
		public static SolidColorBrush AccentTextLightBrush { get { return new SolidColorBrush(AccentTextLightColor); } }
		/// <summary>
		/// A brush carries whatever its color field held when the static constructor finished.
		/// ForegroundBrush therefore yields opaque (2, 2, 2) in the default palette and the system
		/// window text color under high contrast. The class offers no way to move between the two
		/// palettes afterwards.
		/// </summary>
		public static SolidColorBrush ForegroundBrush { get { return new SolidColorBrush(ForegroundColor); } }
		public static SolidColorBrush BackgroundBrush { get { return new SolidColorBrush(BackgroundColor); } }
		public static SolidColorBrush GroupBackgroundBrush { get { return new SolidColorBrush(GroupBackgroundColor); } }
		public static SolidColorBrush GroupBorderBrush { get { return new SolidColorBrush(GroupBorderColor); } }
		/// <summary>
		/// Reading any brush property triggers the static constructor first if it has not yet run,
		/// as reading any other member does. Even the first brush read therefore sees the completed
		/// palette.
		/// </summary>
		public static SolidColorBrush ValidationPopupBackgroundBrush { get { return new SolidColorBrush(ValidationPopupBackgroundColor); } }
		public static SolidColorBrush ValidationPopupForegroundBrush { get { return new SolidColorBrush(ValidationPopupForegroundColor); } }
		public static SolidColorBrush ValidationControlBackgroundBrush { get { return new SolidColorBrush(ValidationControlBackgroundColor); } }
		public static SolidColorBrush ValidationControlBorderBrush { get { return new SolidColorBrush(ValidationControlBorderColor); } }
		public static SolidColorBrush ValidationControlBorderSelectedBrush { get { return new SolidColorBrush(ValidationControlBorderSelectedColor); } }
		/// <summary>
		/// Brush properties follow their color fields one for one, in the same order, with Color
		/// replaced by Brush in the name. A new color field needs a matching property here to be
		/// reachable as a brush.
		/// </summary>
		public static SolidColorBrush ButtonPrimaryForegroundBrush { get { return new SolidColorBrush(ButtonPrimaryForegroundColor); } }
		public static SolidColorBrush ButtonPrimaryForegroundHoverBrush { get { return new SolidColorBrush(ButtonPrimaryForegroundHoverColor); } }
		public static SolidColorBrush ButtonPrimaryForegroundPressedBrush { get { return new SolidColorBrush(ButtonPrimaryForegroundPressedColor); } }
		public static SolidColorBrush ButtonPrimaryBackgroundBrush { get { return new SolidColorBrush(ButtonPrimaryBackgroundColor); } }
		public static SolidColorBrush ButtonPrimaryBackgroundHoverBrush { get { return new SolidColorBrush(ButtonPrimaryBackgroundHoverColor); } }
		public static SolidColorBrush ButtonPrimaryBackgroundPressedBrush { get { return new SolidColorBrush(ButtonPrimaryBackgroundPressedColor); } }
		public static SolidColorBrush ButtonPrimaryBorderBrush { get { return new SolidColorBrush(ButtonPrimaryBorderColor); } }
		public static SolidColorBrush ButtonPrimaryBorderHoverBrush { get { return new SolidColorBrush(ButtonPrimaryBorderHoverColor); } }
		public static SolidColorBrush ButtonPrimaryBorderPressedBrush { get { return new SolidColorBrush(ButtonPrimaryBorderPressedColor); } }
		public static SolidColorBrush ButtonSecondaryForegroundBrush { get { return new SolidColorBrush(ButtonSecondaryForegroundColor); } }
		public static SolidColorBrush ButtonSecondaryForegroundHoverBrush { get { return new SolidColorBrush(ButtonSecondaryForegroundHoverColor); } }
		public static SolidColorBrush ButtonSecondaryForegroundPressedBrush { get { return new SolidColorBrush(ButtonSecondaryForegroundPressedColor); } }
		public static SolidColorBrush ButtonSecondaryBackgroundBrush { get { return new SolidColorBrush(ButtonSecondaryBackgroundColor); } }
		public static SolidColorBrush ButtonSecondaryBackgroundHoverBrush { get { return new SolidColorBrush(ButtonSecondaryBackgroundHoverColor); } }
		public static SolidColorBrush ButtonSecondaryBackgroundPressedBrush { get { return new SolidColorBrush(ButtonSecondaryBackgroundPressedColor); } }
		public static SolidColorBrush ButtonSecondaryBorderBrush { get { return new SolidColorBrush(ButtonSecondaryBorderColor); } }
		public static SolidColorBrush ButtonSecondaryBorderHoverBrush { get { return new SolidColorBrush(ButtonSecondaryBorderHoverColor); } }
		public static SolidColorBrush ButtonSecondaryBorderPressedBrush { get { return new SolidColorBrush(ButtonSecondaryBorderPressedColor); } }
		/// <summary>
		/// Each read allocates a new brush. Code that sets many elements from one property in a
		/// loop creates one brush per element, while holding the result in a local shares a single
		/// instance among them.
		/// </summary>
		public static SolidColorBrush ButtonDangerForegroundBrush { get { return new SolidColorBrush(ButtonDangerForegroundColor); } }
		public static SolidColorBrush ButtonDangerForegroundHoverBrush { get { return new SolidColorBrush(ButtonDangerForegroundHoverColor); } }
		public static SolidColorBrush ButtonDangerForegroundPressedBrush { get { return new SolidColorBrush(ButtonDangerForegroundPressedColor); } }
		public static SolidColorBrush ButtonDangerBackgroundBrush { get { return new SolidColorBrush(ButtonDangerBackgroundColor); } }
		public static SolidColorBrush ButtonDangerBackgroundHoverBrush { get { return new SolidColorBrush(ButtonDangerBackgroundHoverColor); } }
		public static SolidColorBrush ButtonDangerBackgroundPressedBrush { get { return new SolidColorBrush(ButtonDangerBackgroundPressedColor); } }
		public static SolidColorBrush ButtonDangerBorderBrush { get { return new SolidColorBrush(ButtonDangerBorderColor); } }
		public static SolidColorBrush ButtonDangerBorderHoverBrush { get { return new SolidColorBrush(ButtonDangerBorderHoverColor); } }
		public static SolidColorBrush ButtonDangerBorderPressedBrush { get { return new SolidColorBrush(ButtonDangerBorderPressedColor); } }
		public static SolidColorBrush ButtonDisabledBackgroundBrush { get { return new SolidColorBrush(ButtonDisabledBackgroundColor); } }
		public static SolidColorBrush ButtonDisabledForegroundBrush { get { return new SolidColorBrush(ButtonDisabledForegroundColor); } }
		public static SolidColorBrush ButtonDisabledBorderBrush { get { return new SolidColorBrush(ButtonDisabledBorderColor); } }
		public static SolidColorBrush ButtonFlatForegroundBrush { get { return new SolidColorBrush(ButtonFlatForegroundColor); } }
		public static SolidColorBrush ButtonFlatForegroundHoverBrush { get { return new SolidColorBrush(ButtonFlatForegroundHoverColor); } }
		public static SolidColorBrush ButtonFlatForegroundPressedBrush { get { return new SolidColorBrush(ButtonFlatForegroundPressedColor); } }
		public static SolidColorBrush ButtonFlatBackgroundHoverBrush { get { return new SolidColorBrush(ButtonFlatBackgroundHoverColor); } }
		public static SolidColorBrush ButtonFlatBackgroundPressedBrush { get { return new SolidColorBrush(ButtonFlatBackgroundPressedColor); } }
		public static SolidColorBrush ButtonFlatBorderHoverBrush { get { return new SolidColorBrush(ButtonFlatBorderHoverColor); } }
		public static SolidColorBrush ButtonFlatBorderPressedBrush { get { return new SolidColorBrush(ButtonFlatBorderPressedColor); } }
		/// <summary>
		/// A brush built from a default color has alpha 255, because Color.FromRgb creates opaque
		/// colors. A fill such as ButtonCircleBackgroundHoverBrush therefore fully covers whatever
		/// lies beneath it.
		/// </summary>
		public static SolidColorBrush ButtonCircleForegroundBrush { get { return new SolidColorBrush(ButtonCircleForegroundColor); } }
		public static SolidColorBrush ButtonCircleForegroundHoverBrush { get { return new SolidColorBrush(ButtonCircleForegroundHoverColor); } }
		public static SolidColorBrush ButtonCircleForegroundPressedBrush { get { return new SolidColorBrush(ButtonCircleForegroundPressedColor); } }
		public static SolidColorBrush ButtonCircleBackgroundBrush { get { return new SolidColorBrush(ButtonCircleBackgroundColor); } }
		public static SolidColorBrush ButtonCircleBackgroundHoverBrush { get { return new SolidColorBrush(ButtonCircleBackgroundHoverColor); } }
		public static SolidColorBrush ButtonCircleBackgroundPressedBrush { get { return new SolidColorBrush(ButtonCircleBackgroundPressedColor); } }
		public static SolidColorBrush ButtonCircleBorderBrush { get { return new SolidColorBrush(ButtonCircleBorderColor); } }
		public static SolidColorBrush ButtonCircleBorderHoverBrush { get { return new SolidColorBrush(ButtonCircleBorderHoverColor); } }
		public static SolidColorBrush ButtonCircleBorderPressedBrush { get { return new SolidColorBrush(ButtonCircleBorderPressedColor); } }
		public static SolidColorBrush ButtonCircleBadgeForegroundBrush { get { return new SolidColorBrush(ButtonCircleBadgeForegroundColor); } }
		public static SolidColorBrush ButtonCircleBadgeBackgroundBrush { get { return new SolidColorBrush(ButtonCircleBadgeBackgroundColor); } }
		public static SolidColorBrush ButtonCircleUnionForegroundBrush { get { return new SolidColorBrush(ButtonCircleUnionForegroundColor); } }
		public static SolidColorBrush ButtonCircleUnionBackgroundBrush { get { return new SolidColorBrush(ButtonCircleUnionBackgroundColor); } }
		public static SolidColorBrush TextBoxForegroundBrush { get { return new SolidColorBrush(TextBoxForegroundColor); } }
		public static SolidColorBrush TextBoxForegroundDisabledBrush { get { return new SolidColorBrush(TextBoxForegroundDisabledColor); } }
		public static SolidColorBrush TextBoxBackgroundBrush { get { return new SolidColorBrush(TextBoxBackgroundColor); } }
		public static SolidColorBrush TextBoxBackgroundDisabledBrush { get { return new SolidColorBrush(TextBoxBackgroundDisabledColor); } }
		public static SolidColorBrush TextBoxBorderBrush { get { return new SolidColorBrush(TextBoxBorderColor); } }
		public static SolidColorBrush TextBoxBorderSelectedBrush { get { return new SolidColorBrush(TextBoxBorderSelectedColor); } }
		public static SolidColorBrush TextBoxButtonForegroundBrush { get { return new SolidColorBrush(TextBoxButtonForegroundColor); } }
		public static SolidColorBrush TextBoxButtonForegroundHoverBrush { get { return new SolidColorBrush(TextBoxButtonForegroundHoverColor); } }
		public static SolidColorBrush TextBoxButtonForegroundPressedBrush { get { return new SolidColorBrush(TextBoxButtonForegroundPressedColor); } }
		public static SolidColorBrush TextBoxButtonForegroundDisabledBrush { get { return new SolidColorBrush(TextBoxButtonForegroundDisabledColor); } }
		public static SolidColorBrush TextBoxPlaceholderForegroundBrush { get { return new SolidColorBrush(TextBoxPlaceholderForegroundColor); } }
		public static SolidColorBrush CheckBoxForegroundBrush { get { return new SolidColorBrush(CheckBoxForegroundColor); } }
		public static SolidColorBrush CheckBoxForegroundDisabledBrush { get { return new SolidColorBrush(CheckBoxForegroundDisabledColor); } }
		public static SolidColorBrush CheckBoxBackgroundBrush { get { return new SolidColorBrush(CheckBoxBackgroundColor); } }
		public static SolidColorBrush CheckBoxBorderCheckedBrush { get { return new SolidColorBrush(CheckBoxBorderCheckedColor); } }
		public static SolidColorBrush CheckBoxBorderCheckedHoverBrush { get { return new SolidColorBrush(CheckBoxBorderCheckedHoverColor); } }
		public static SolidColorBrush CheckBoxBorderCheckedPressedBrush { get { return new SolidColorBrush(CheckBoxBorderCheckedPressedColor); } }
		public static SolidColorBrush CheckBoxBorderUncheckedBrush { get { return new SolidColorBrush(CheckBoxBorderUncheckedColor); } }
		public static SolidColorBrush CheckBoxBorderUncheckedHoverBrush { get { return new SolidColorBrush(CheckBoxBorderUncheckedHoverColor); } }
		public static SolidColorBrush CheckBoxBorderUncheckedPressedBrush { get { return new SolidColorBrush(CheckBoxBorderUncheckedPressedColor); } }
		public static SolidColorBrush CheckBoxBorderDisabledBrush { get { return new SolidColorBrush(CheckBoxBorderDisabledColor); } }
		public static SolidColorBrush RadioButtonForegroundBrush { get { return new SolidColorBrush(RadioButtonForegroundColor); } }
		public static SolidColorBrush RadioButtonForegroundDisabledBrush { get { return new SolidColorBrush(RadioButtonForegroundDisabledColor); } }
		public static SolidColorBrush RadioButtonBorderCheckedBrush { get { return new SolidColorBrush(RadioButtonBorderCheckedColor); } }
		public static SolidColorBrush RadioButtonBorderCheckedHoverBrush { get { return new SolidColorBrush(RadioButtonBorderCheckedHoverColor); } }
		public static SolidColorBrush RadioButtonBorderCheckedPressedBrush { get { return new SolidColorBrush(RadioButtonBorderCheckedPressedColor); } }
		public static SolidColorBrush RadioButtonBorderUncheckedBrush { get { return new SolidColorBrush(RadioButtonBorderUncheckedColor); } }
		public static SolidColorBrush RadioButtonBorderUncheckedHoverBrush { get { return new SolidColorBrush(RadioButtonBorderUncheckedHoverColor); } }
		public static SolidColorBrush RadioButtonBorderUncheckedPressedBrush { get { return new SolidColorBrush(RadioButtonBorderUncheckedPressedColor); } }
		public static SolidColorBrush RadioButtonBorderDisabledBrush { get { return new SolidColorBrush(RadioButtonBorderDisabledColor); } }
		public static SolidColorBrush ToggleButtonForegroundBrush { get { return new SolidColorBrush(ToggleButtonForegroundColor); } }
		public static SolidColorBrush ToggleButtonForegroundDisabledBrush { get { return new SolidColorBrush(ToggleButtonForegroundDisabledColor); } }
		public static SolidColorBrush ToggleButtonSwitchCheckedBrush { get { return new SolidColorBrush(ToggleButtonSwitchCheckedColor); } }
		public static SolidColorBrush ToggleButtonSwitchCheckedHoverBrush { get { return new SolidColorBrush(ToggleButtonSwitchCheckedHoverColor); } }
		public static SolidColorBrush ToggleButtonSwitchCheckedPressedBrush { get { return new SolidColorBrush(ToggleButtonSwitchCheckedPressedColor); } }
		public static SolidColorBrush ToggleButtonSwitchUncheckedBrush { get { return new SolidColorBrush(ToggleButtonSwitchUncheckedColor); } }
		public static SolidColorBrush ToggleButtonSwitchUncheckedHoverBrush { get { return new SolidColorBrush(ToggleButtonSwitchUncheckedHoverColor); } }
		public static SolidColorBrush ToggleButtonSwitchUncheckedPressedBrush { get { return new SolidColorBrush(ToggleButtonSwitchUncheckedPressedColor); } }
		public static SolidColorBrush ToggleButtonSwitchBackgroundBrush { get { return new SolidColorBrush(ToggleButtonSwitchBackgroundColor); } }
		public static SolidColorBrush ToggleButtonSwitchPointDisabledBrush { get { return new SolidColorBrush(ToggleButtonSwitchPointDisabledColor); } }
		public static SolidColorBrush ToggleButtonSwitchDisabledBrush { get { return new SolidColorBrush(ToggleButtonSwitchDisabledColor); } }
		/// <summary>
		/// A caller that wants a shareable, immutable brush can call Freeze on the returned
		/// instance. Because that instance is new, freezing it affects no other caller.
		/// </summary>
		public static SolidColorBrush ProgressBarForegroundBrush { get { return new SolidColorBrush(ProgressBarForegroundColor); } }
		public static SolidColorBrush ProgressBarForegroundCompletedBrush { get { return new SolidColorBrush(ProgressBarForegroundCompletedColor); } }
		public static SolidColorBrush ProgressBarBackgroundBrush { get { return new SolidColorBrush(ProgressBarBackgroundColor); } }
		public static SolidColorBrush ProgressBarBorderBrush { get { return new SolidColorBrush(ProgressBarBorderColor); } }
		public static SolidColorBrush SliderForegroundBrush { get { return new SolidColorBrush(SliderForegroundColor); } }
		public static SolidColorBrush SliderForegroundDisabledBrush { get { return new SolidColorBrush(SliderForegroundDisabledColor); } }
		public static SolidColorBrush SliderBackgroundBrush { get { return new SolidColorBrush(SliderBackgroundColor); } }
		public static SolidColorBrush SliderBackgroundDisabledBrush { get { return new SolidColorBrush(SliderBackgroundDisabledColor); } }
		public static SolidColorBrush SliderThumbBrush { get { return new SolidColorBrush(SliderThumbColor); } }
		public static SolidColorBrush SliderThumbHoverBrush { get { return new SolidColorBrush(SliderThumbHoverColor); } }
		public static SolidColorBrush SliderThumbPressedBrush { get { return new SolidColorBrush(SliderThumbPressedColor); } }
		public static SolidColorBrush SliderThumbDisabledBrush { get { return new SolidColorBrush(SliderThumbDisabledColor); } }
		public static SolidColorBrush SliderSelectionBrush { get { return new SolidColorBrush(SliderSelectionColor); } }
		public static SolidColorBrush ComboBoxForegroundBrush { get { return new SolidColorBrush(ComboBoxForegroundColor); } }
		public static SolidColorBrush ComboBoxForegroundDisabledBrush { get { return new SolidColorBrush(ComboBoxForegroundDisabledColor); } }
		public static SolidColorBrush ComboBoxBackgroundBrush { get { return new SolidColorBrush(ComboBoxBackgroundColor); } }
		public static SolidColorBrush ComboBoxBackgroundDisabledBrush { get { return new SolidColorBrush(ComboBoxBackgroundDisabledColor); } }
		public static SolidColorBrush ComboBoxBorderBrush { get { return new SolidColorBrush(ComboBoxBorderColor); } }
		public static SolidColorBrush ComboBoxBorderEditingBrush { get { return new SolidColorBrush(ComboBoxBorderEditingColor); } }
		public static SolidColorBrush ComboBoxButtonForegroundBrush { get { return new SolidColorBrush(ComboBoxButtonForegroundColor); } }
		public static SolidColorBrush ComboBoxButtonForegroundHoverBrush { get { return new SolidColorBrush(ComboBoxButtonForegroundHoverColor); } }
		public static SolidColorBrush ComboBoxButtonForegroundPressedBrush { get { return new SolidColorBrush(ComboBoxButtonForegroundPressedColor); } }
		public static SolidColorBrush ComboBoxButtonBackgroundPressedBrush { get { return new SolidColorBrush(ComboBoxButtonBackgroundPressedColor); } }
		public static SolidColorBrush ComboBoxPopupBackgroundBrush { get { return new SolidColorBrush(ComboBoxPopupBackgroundColor); } }
		public static SolidColorBrush ComboBoxPopupBorderBrush { get { return new SolidColorBrush(ComboBoxPopupBorderColor); } }
		public static SolidColorBrush ComboBoxPlaceholderForegroundBrush { get { return new SolidColorBrush(ComboBoxPlaceholderForegroundColor); } }
		public static SolidColorBrush ComboBoxItemForegroundBrush { get { return new SolidColorBrush(ComboBoxItemForegroundColor); } }
		public static SolidColorBrush ComboBoxItemForegroundHighlightedBrush { get { return new SolidColorBrush(ComboBoxItemForegroundHighlightedColor); } }
		public static SolidColorBrush ComboBoxItemForegroundSelectedBrush { get { return new SolidColorBrush(ComboBoxItemForegroundSelectedColor); } }
		public static SolidColorBrush ComboBoxItemForegroundSelectedHighlightedBrush { get { return new SolidColorBrush(ComboBoxItemForegroundSelectedHighlightedColor); } }
		public static SolidColorBrush ComboBoxItemForegroundDisabledBrush { get { return new SolidColorBrush(ComboBoxItemForegroundDisabledColor); } }
		public static SolidColorBrush ComboBoxItemBackgroundHighlightedBrush { get { return new SolidColorBrush(ComboBoxItemBackgroundHighlightedColor); } }
		public static SolidColorBrush ComboBoxItemBackgroundSelectedBrush { get { return new SolidColorBrush(ComboBoxItemBackgroundSelectedColor); } }
		public static SolidColorBrush ComboBoxItemBackgroundSelectedHighlightedBrush { get { return new SolidColorBrush(ComboBoxItemBackgroundSelectedHighlightedColor); } }
		public static SolidColorBrush ListBoxBorderBrush { get { return new SolidColorBrush(ListBoxBorderColor); } }
		public static SolidColorBrush ListBoxItemForegroundBrush { get { return new SolidColorBrush(ListBoxItemForegroundColor); } }
		public static SolidColorBrush ListBoxItemForegroundHoverBrush { get { return new SolidColorBrush(ListBoxItemForegroundHoverColor); } }
		public static SolidColorBrush ListBoxItemForegroundSelectedBrush { get { return new SolidColorBrush(ListBoxItemForegroundSelectedColor); } }
		public static SolidColorBrush ListBoxItemForegroundSelectedHoverBrush { get { return new SolidColorBrush(ListBoxItemForegroundSelectedHoverColor); } }
		public static SolidColorBrush ListBoxItemForegroundDisabledBrush { get { return new SolidColorBrush(ListBoxItemForegroundDisabledColor); } }
		public static SolidColorBrush ListBoxItemBackgroundHoverBrush { get { return new SolidColorBrush(ListBoxItemBackgroundHoverColor); } }
		public static SolidColorBrush ListBoxItemBackgroundSelectedBrush { get { return new SolidColorBrush(ListBoxItemBackgroundSelectedColor); } }
		public static SolidColorBrush ListBoxItemBackgroundSelectedHoverBrush { get { return new SolidColorBrush(ListBoxItemBackgroundSelectedHoverColor); } }
		public static SolidColorBrush ListBoxItemBackgroundSelectedDisabledBrush { get { return new SolidColorBrush(ListBoxItemBackgroundSelectedDisabledColor); } }
		public static SolidColorBrush ExpanderBackgroundBrush { get { return new SolidColorBrush(ExpanderBackgroundColor); } }
		public static SolidColorBrush ExpanderBorderBrush { get { return new SolidColorBrush(ExpanderBorderColor); } }
		public static SolidColorBrush ExpanderArrowBrush { get { return new SolidColorBrush(ExpanderArrowColor); } }
		public static SolidColorBrush TabItemForegroundBrush { get { return new SolidColorBrush(TabItemForegroundColor); } }
		public static SolidColorBrush TabItemForegroundSelectedBrush { get { return new SolidColorBrush(TabItemForegroundSelectedColor); } }
		public static SolidColorBrush TabItemForegroundDisabledBrush { get { return new SolidColorBrush(TabItemForegroundDisabledColor); } }
		public static SolidColorBrush TabItemBackgroundBrush { get { return new SolidColorBrush(TabItemBackgroundColor); } }
		public static SolidColorBrush TabItemBackgroundHoverBrush { get { return new SolidColorBrush(TabItemBackgroundHoverColor); } }
		public static SolidColorBrush TabItemBackgroundSelectedBrush { get { return new SolidColorBrush(TabItemBackgroundSelectedColor); } }
		public static SolidColorBrush TabItemBorderBrush { get { return new SolidColorBrush(TabItemBorderColor); } }
		public static SolidColorBrush TabItemBorderSelectedBrush { get { return new SolidColorBrush(TabItemBorderSelectedColor); } }
		public static SolidColorBrush ScrollViewerBackgroundBrush { get { return new SolidColorBrush(ScrollViewerBackgroundColor); } }
		public static SolidColorBrush ScrollViewerBorderBrush { get { return new SolidColorBrush(ScrollViewerBorderColor); } }
		public static SolidColorBrush ScrollViewerButtonForegroundBrush { get { return new SolidColorBrush(ScrollViewerButtonForegroundColor); } }
		public static SolidColorBrush ScrollViewerButtonForegroundHoverBrush { get { return new SolidColorBrush(ScrollViewerButtonForegroundHoverColor); } }
		public static SolidColorBrush ScrollViewerButtonForegroundPressedBrush { get { return new SolidColorBrush(ScrollViewerButtonForegroundPressedColor); } }
		public static SolidColorBrush ScrollViewerButtonForegroundDisabledBrush { get { return new SolidColorBrush(ScrollViewerButtonForegroundDisabledColor); } }
		public static SolidColorBrush ScrollViewerButtonBackgroundBrush { get { return new SolidColorBrush(ScrollViewerButtonBackgroundColor); } }
		public static SolidColorBrush ScrollViewerButtonBackgroundHoverBrush { get { return new SolidColorBrush(ScrollViewerButtonBackgroundHoverColor); } }
		public static SolidColorBrush ScrollViewerButtonBackgroundPressedBrush { get { return new SolidColorBrush(ScrollViewerButtonBackgroundPressedColor); } }
		public static SolidColorBrush ScrollViewerButtonBackgroundDisabledBrush { get { return new SolidColorBrush(ScrollViewerButtonBackgroundDisabledColor); } }
		public static SolidColorBrush ScrollViewerButtonBorderBrush { get { return new SolidColorBrush(ScrollViewerButtonBorderColor); } }
		public static SolidColorBrush ScrollViewerButtonBorderHoverBrush { get { return new SolidColorBrush(ScrollViewerButtonBorderHoverColor); } }
		public static SolidColorBrush ScrollViewerButtonBorderPressedBrush { get { return new SolidColorBrush(ScrollViewerButtonBorderPressedColor); } }
		public static SolidColorBrush ScrollViewerButtonBorderDisabledBrush { get { return new SolidColorBrush(ScrollViewerButtonBorderDisabledColor); } }
		public static SolidColorBrush ScrollViewerThumbBackgroundBrush { get { return new SolidColorBrush(ScrollViewerThumbBackgroundColor); } }
		public static SolidColorBrush ScrollViewerThumbBackgroundHoverBrush { get { return new SolidColorBrush(ScrollViewerThumbBackgroundHoverColor); } }
		public static SolidColorBrush ScrollViewerThumbBackgroundPressedBrush { get { return new SolidColorBrush(ScrollViewerThumbBackgroundPressedColor); } }
		public static SolidColorBrush ScrollViewerThumbBorderBrush { get { return new SolidColorBrush(ScrollViewerThumbBorderColor); } }
		public static SolidColorBrush ScrollViewerThumbBorderHoverBrush { get { return new SolidColorBrush(ScrollViewerThumbBorderHoverColor); } }
		public static SolidColorBrush ScrollViewerThumbBorderPressedBrush { get { return new SolidColorBrush(ScrollViewerThumbBorderPressedColor); } }
		public static SolidColorBrush DatePickerForegroundBrush { get { return new SolidColorBrush(DatePickerForegroundColor); } }
		public static SolidColorBrush DatePickerForegroundDisabledBrush { get { return new SolidColorBrush(DatePickerForegroundDisabledColor); } }
		public static SolidColorBrush DatePickerBackgroundBrush { get { return new SolidColorBrush(DatePickerBackgroundColor); } }
		public static SolidColorBrush DatePickerBackgroundDisabledBrush { get { return new SolidColorBrush(DatePickerBackgroundDisabledColor); } }
		public static SolidColorBrush DatePickerBorderBrush { get { return new SolidColorBrush(DatePickerBorderColor); } }
		public static SolidColorBrush DatePickerBorderSelectedBrush { get { return new SolidColorBrush(DatePickerBorderSelectedColor); } }
		public static SolidColorBrush DatePickerButtonForegroundBrush { get { return new SolidColorBrush(DatePickerButtonForegroundColor); } }
		public static SolidColorBrush DatePickerButtonForegroundHoverBrush { get { return new SolidColorBrush(DatePickerButtonForegroundHoverColor); } }
		public static SolidColorBrush DatePickerButtonForegroundPressedBrush { get { return new SolidColorBrush(DatePickerButtonForegroundPressedColor); } }
		public static SolidColorBrush DatePickerButtonForegroundDisabledBrush { get { return new SolidColorBrush(DatePickerButtonForegroundDisabledColor); } }
		public static SolidColorBrush DatePickerPlaceholderForegroundBrush { get { return new SolidColorBrush(DatePickerPlaceholderForegroundColor); } }
		public static SolidColorBrush CalendarBorderBrush { get { return new SolidColorBrush(CalendarBorderColor); } }
		public static SolidColorBrush CalendarBackgroundBrush { get { return new SolidColorBrush(CalendarBackgroundColor); } }
		public static SolidColorBrush CalendarForegroundBrush { get { return new SolidColorBrush(CalendarForegroundColor); } }
		public static SolidColorBrush CalendarHeaderForegroundBrush { get { return new SolidColorBrush(CalendarHeaderForegroundColor); } }
		public static SolidColorBrush CalendarHeaderForegroundHoverBrush { get { return new SolidColorBrush(CalendarHeaderForegroundHoverColor); } }
		public static SolidColorBrush CalendarHeaderForegroundPressedBrush { get { return new SolidColorBrush(CalendarHeaderForegroundPressedColor); } }
		public static SolidColorBrush CalendarHeaderForegroundDisabledBrush { get { return new SolidColorBrush(CalendarHeaderForegroundDisabledColor); } }
		public static SolidColorBrush CalendarNavigationForegroundBrush { get { return new SolidColorBrush(CalendarNavigationForegroundColor); } }
		public static SolidColorBrush CalendarNavigationForegroundHoverBrush { get { return new SolidColorBrush(CalendarNavigationForegroundHoverColor); } }
		public static SolidColorBrush CalendarNavigationForegroundPressedBrush { get { return new SolidColorBrush(CalendarNavigationForegroundPressedColor); } }
		public static SolidColorBrush CalendarNavigationForegroundDisabledBrush { get { return new SolidColorBrush(CalendarNavigationForegroundDisabledColor); } }
		public static SolidColorBrush CalendarButtonBorderBrush { get { return new SolidColorBrush(CalendarButtonBorderColor); } }
		public static SolidColorBrush CalendarButtonBorderHoverBrush { get { return new SolidColorBrush(CalendarButtonBorderHoverColor); } }
		public static SolidColorBrush CalendarButtonBorderSelectedBrush { get { return new SolidColorBrush(CalendarButtonBorderSelectedColor); } }
		public static SolidColorBrush CalendarButtonBackgroundBrush { get { return new SolidColorBrush(CalendarButtonBackgroundColor); } }
		public static SolidColorBrush CalendarButtonBackgroundHoverBrush { get { return new SolidColorBrush(CalendarButtonBackgroundHoverColor); } }
		public static SolidColorBrush CalendarButtonBackgroundSelectedBrush { get { return new SolidColorBrush(CalendarButtonBackgroundSelectedColor); } }
		public static SolidColorBrush CalendarButtonBackgroundBlackedOutBrush { get { return new SolidColorBrush(CalendarButtonBackgroundBlackedOutColor); } }
		public static SolidColorBrush CalendarButtonBackgroundInactiveBrush { get { return new SolidColorBrush(CalendarButtonBackgroundInactiveColor); } }
		public static SolidColorBrush CalendarButtonForegroundBrush { get { return new SolidColorBrush(CalendarButtonForegroundColor); } }
		public static SolidColorBrush CalendarButtonForegroundHoverBrush { get { return new SolidColorBrush(CalendarButtonForegroundHoverColor); } }
		public static SolidColorBrush CalendarButtonForegroundSelectedBrush { get { return new SolidColorBrush(CalendarButtonForegroundSelectedColor); } }
		public static SolidColorBrush CalendarButtonForegroundBlackedOutBrush { get { return new SolidColorBrush(CalendarButtonForegroundBlackedOutColor); } }
		public static SolidColorBrush CalendarButtonForegroundInactiveBrush { get { return new SolidColorBrush(CalendarButtonForegroundInactiveColor); } }
		public static SolidColorBrush GroupBoxBorderBrush { get { return new SolidColorBrush(GroupBoxBorderColor); } }
		public static SolidColorBrush ToolTipForegroundBrush { get { return new SolidColorBrush(ToolTipForegroundColor); } }
		public static SolidColorBrush ToolTipBackgroundBrush { get { return new SolidColorBrush(ToolTipBackgroundColor); } }
		public static SolidColorBrush ToolTipBorderBrush { get { return new SolidColorBrush(ToolTipBorderColor); } }
		public static SolidColorBrush ApplicationHeaderBackgroundBrush { get { return new SolidColorBrush(ApplicationHeaderBackgroundColor); } }
		public static SolidColorBrush ApplicationHeaderForegroundBrush { get { return new SolidColorBrush(ApplicationHeaderForegroundColor); } }
		public static SolidColorBrush ApplicationHeaderButtonForegroundBrush { get { return new SolidColorBrush(ApplicationHeaderButtonForegroundColor); } }
		public static SolidColorBrush ApplicationHeaderButtonForegroundHoverBrush { get { return new SolidColorBrush(ApplicationHeaderButtonForegroundHoverColor); } }
		public static SolidColorBrush ApplicationHeaderButtonForegroundPressedBrush { get { return new SolidColorBrush(ApplicationHeaderButtonForegroundPressedColor); } }
		public static SolidColorBrush ApplicationHeaderButtonBackgroundBrush { get { return new SolidColorBrush(ApplicationHeaderButtonBackgroundColor); } }
		public static SolidColorBrush ApplicationHeaderButtonBackgroundHoverBrush { get { return new SolidColorBrush(ApplicationHeaderButtonBackgroundHoverColor); } }
		public static SolidColorBrush ApplicationHeaderButtonBackgroundPressedBrush { get { return new SolidColorBrush(ApplicationHeaderButtonBackgroundPressedColor); } }
		public static SolidColorBrush ApplicationHeaderButtonBorderBrush { get { return new SolidColorBrush(ApplicationHeaderButtonBorderColor); } }
		public static SolidColorBrush ApplicationHeaderButtonBorderHoverBrush { get { return new SolidColorBrush(ApplicationHeaderButtonBorderHoverColor); } }
		public static SolidColorBrush ApplicationHeaderButtonBorderPressedBrush { get { return new SolidColorBrush(ApplicationHeaderButtonBorderPressedColor); } }
		public static SolidColorBrush SideMenuBackgroundBrush { get { return new SolidColorBrush(SideMenuBackgroundColor); } }
		public static SolidColorBrush SideMenuExpandButtonForegroundBrush { get { return new SolidColorBrush(SideMenuExpandButtonForegroundColor); } }
		public static SolidColorBrush SideMenuExpandButtonForegroundHoverBrush { get { return new SolidColorBrush(SideMenuExpandButtonForegroundHoverColor); } }
		public static SolidColorBrush SideMenuExpandButtonBackgroundBrush { get { return new SolidColorBrush(SideMenuExpandButtonBackgroundColor); } }
		public static SolidColorBrush SideMenuExpandButtonBackgroundHoverBrush { get { return new SolidColorBrush(SideMenuExpandButtonBackgroundHoverColor); } }
		public static SolidColorBrush SideMenuScrollBarThumbBrush { get { return new SolidColorBrush(SideMenuScrollBarThumbColor); } }
		public static SolidColorBrush SideMenuScrollBarThumbHoverBrush { get { return new SolidColorBrush(SideMenuScrollBarThumbHoverColor); } }
		public static SolidColorBrush SideMenuHeaderItemForegroundBrush { get { return new SolidColorBrush(SideMenuHeaderItemForegroundColor); } }
		public static SolidColorBrush SideMenuHeaderItemForegroundDisabledBrush { get { return new SolidColorBrush(SideMenuHeaderItemForegroundDisabledColor); } }
		public static SolidColorBrush SideMenuHeaderItemForegroundExpandedBrush { get { return new SolidColorBrush(SideMenuHeaderItemForegroundExpandedColor); } }
		public static SolidColorBrush SideMenuHeaderItemForegroundSelectedBrush { get { return new SolidColorBrush(SideMenuHeaderItemForegroundSelectedColor); } }
		public static SolidColorBrush SideMenuHeaderItemForegroundSelectedExpandedBrush { get { return new SolidColorBrush(SideMenuHeaderItemForegroundSelectedExpandedColor); } }
		public static SolidColorBrush SideMenuHeaderItemBackgroundBrush { get { return new SolidColorBrush(SideMenuHeaderItemBackgroundColor); } }
		public static SolidColorBrush SideMenuHeaderItemBackgroundExpandedBrush { get { return new SolidColorBrush(SideMenuHeaderItemBackgroundExpandedColor); } }
		public static SolidColorBrush SideMenuHeaderItemBackgroundSelectedBrush { get { return new SolidColorBrush(SideMenuHeaderItemBackgroundSelectedColor); } }
		public static SolidColorBrush SideMenuHeaderItemBackgroundSelectedExpandedBrush { get { return new SolidColorBrush(SideMenuHeaderItemBackgroundSelectedExpandedColor); } }
		public static SolidColorBrush SideMenuHeaderItemBorderBrush { get { return new SolidColorBrush(SideMenuHeaderItemBorderColor); } }
		public static SolidColorBrush SideMenuHeaderItemBorderSelectedBrush { get { return new SolidColorBrush(SideMenuHeaderItemBorderSelectedColor); } }
		public static SolidColorBrush SideMenuSubItemForegroundBrush { get { return new SolidColorBrush(SideMenuSubItemForegroundColor); } }
		public static SolidColorBrush SideMenuSubItemForegroundDisabledBrush { get { return new SolidColorBrush(SideMenuSubItemForegroundDisabledColor); } }
		public static SolidColorBrush SideMenuSubItemForegroundSelectedBrush { get { return new SolidColorBrush(SideMenuSubItemForegroundSelectedColor); } }
		public static SolidColorBrush SideMenuSubItemBackgroundBrush { get { return new SolidColorBrush(SideMenuSubItemBackgroundColor); } }
		public static SolidColorBrush SideMenuSubItemBackgroundSelectedBrush { get { return new SolidColorBrush(SideMenuSubItemBackgroundSelectedColor); } }
		public static SolidColorBrush SettingsTileForegroundBrush { get { return new SolidColorBrush(SettingsTileForegroundColor); } }
		public static SolidColorBrush SettingsTileForegroundHoverBrush { get { return new SolidColorBrush(SettingsTileForegroundHoverColor); } }
		public static SolidColorBrush SettingsTileForegroundPressedBrush { get { return new SolidColorBrush(SettingsTileForegroundPressedColor); } }
		public static SolidColorBrush SettingsTileBackgroundBrush { get { return new SolidColorBrush(SettingsTileBackgroundColor); } }
		public static SolidColorBrush SettingsTileBackgroundHoverBrush { get { return new SolidColorBrush(SettingsTileBackgroundHoverColor); } }
		public static SolidColorBrush SettingsTileBackgroundPressedBrush { get { return new SolidColorBrush(SettingsTileBackgroundPressedColor); } }
		public static SolidColorBrush SettingsTileBorderBrush { get { return new SolidColorBrush(SettingsTileBorderColor); } }
		public static SolidColorBrush SettingsTileBorderHoverBrush { get { return new SolidColorBrush(SettingsTileBorderHoverColor); } }
		public static SolidColorBrush SettingsTileBorderPressedBrush { get { return new SolidColorBrush(SettingsTileBorderPressedColor); } }
		public static SolidColorBrush HomeTileForegroundBrush { get { return new SolidColorBrush(HomeTileForegroundColor); } }
		public static SolidColorBrush HomeTileForegroundHoverBrush { get { return new SolidColorBrush(HomeTileForegroundHoverColor); } }
		public static SolidColorBrush HomeTileForegroundPressedBrush { get { return new SolidColorBrush(HomeTileForegroundPressedColor); } }
		public static SolidColorBrush HomeTileBackgroundBrush { get { return new SolidColorBrush(HomeTileBackgroundColor); } }
		public static SolidColorBrush HomeTileBackgroundHoverBrush { get { return new SolidColorBrush(HomeTileBackgroundHoverColor); } }
		public static SolidColorBrush HomeTileBackgroundPressedBrush { get { return new SolidColorBrush(HomeTileBackgroundPressedColor); } }
		public static SolidColorBrush HomeTileBorderBrush { get { return new SolidColorBrush(HomeTileBorderColor); } }
		public static SolidColorBrush HomeTileBorderHoverBrush { get { return new SolidColorBrush(HomeTileBorderHoverColor); } }
		public static SolidColorBrush HomeTileBorderPressedBrush { get { return new SolidColorBrush(HomeTileBorderPressedColor); } }

		/// <summary>
		/// The static constructor runs once, before the first access to any member of the class,
		/// and the runtime lets only one thread execute it while others wait. It assigns the whole
		/// default palette, then returns early unless high contrast is on. In high-contrast mode it
		/// assigns the same groups again from SystemColors, and the later assignment wins. The
		/// order matters: moving the check above the defaults would leave the fields unassigned
		/// whenever high contrast is off.
		/// </summary>
		static ThemeColors()
		{
			// Accent
			AccentColor = Color.FromRgb(0x00, 0xCB, 0xF2);
			// Default-palette assignments are literal RGB triples, each made opaque by
			// Color.FromRgb. The same triple appears under many names: for example, (0, 203, 242)
			// is used for AccentColor, ButtonPrimaryBackgroundColor and
			// TextBoxBorderSelectedColor. None of these refers to another, so retinting the accent
			// means editing every copy.
			AccentLightColor = Color.FromRgb(0x62, 0xE3, 0xFF);
			AccentDarkColor = Color.FromRgb(0x01, 0x7D, 0xBB);
			AccentTextDarkColor = Color.FromRgb(0x02, 0x02, 0x02);
			AccentTextLightColor = Color.FromRgb(0xFF, 0xFF, 0xFF);

			// Foreground and Background
			ForegroundColor = Color.FromRgb(0x02, 0x02, 0x02);
			// Background is (255, 255, 255) and foreground is (2, 2, 2), not pure black. The same
			// (2, 2, 2) literal is repeated across the text fields below.
			BackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF);

			// Group
			GroupBackgroundColor = Color.FromRgb(0xFA, 0xFA, 0xFA);
			// The group border (242, 242, 242) is 8 units per channel darker than the group fill
			// (250, 250, 250) and 13 darker than the white background.
			GroupBorderColor = Color.FromRgb(0xF2, 0xF2, 0xF2);

			// Validation
			ValidationPopupBackgroundColor = Color.FromRgb(0xE5, 0x39, 0x35);
			// The popup background and the selected border share (229, 57, 53). The resting border
			// (255, 94, 94) is lighter than that by 26, 37 and 41 in red, green and blue.
			ValidationPopupForegroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF);
			ValidationControlBackgroundColor = Color.FromRgb(0xFF, 0xFA, 0xFA);
			ValidationControlBorderColor = Color.FromRgb(0xFF, 0x5E, 0x5E);
			ValidationControlBorderSelectedColor = Color.FromRgb(0xE5, 0x39, 0x35);

			// Button - Primary
			ButtonPrimaryForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // Light
			// Primary text is (2, 2, 2) in all three states, so in the default palette only
			// background and border show hover and press. The pressed value (0, 185, 229) is 18
			// and 13 below the resting green and blue channels.
			ButtonPrimaryForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // Light
			ButtonPrimaryForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // Light
			ButtonPrimaryBackgroundColor = Color.FromRgb(0x00, 0xCB, 0xF2);
			ButtonPrimaryBackgroundHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF);
			ButtonPrimaryBackgroundPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5);
			ButtonPrimaryBorderColor = Color.FromRgb(0x00, 0xCB, 0xF2);
			ButtonPrimaryBorderHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF);
			ButtonPrimaryBorderPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5);

			// Button - Secondary
			ButtonSecondaryForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // Light
			// The secondary grey drops by 28 per channel from rest to hover, (232, 232, 232) to
			// (204, 204, 204), then to (165, 168, 168) when pressed. In each state the border
			// duplicates the background value.
			ButtonSecondaryForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // Light
			ButtonSecondaryForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // Light
			ButtonSecondaryBackgroundColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // NormalBack
			ButtonSecondaryBackgroundHoverColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // HighlightBack
			ButtonSecondaryBackgroundPressedColor = Color.FromRgb(0xA5, 0xA8, 0xA8); // PressedBack
			ButtonSecondaryBorderColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // NormalBack
			ButtonSecondaryBorderHoverColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // HighlightBack
			ButtonSecondaryBorderPressedColor = Color.FromRgb(0xA5, 0xA8, 0xA8); // PressedBack

			// Button - Danger
			ButtonDangerForegroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // DangerLight
			// Danger text stays white across all states. In each state the background and the
			// border share one literal, stepping from (255, 94, 94) to (229, 57, 53) to (211, 47,
			// 47).
			ButtonDangerForegroundHoverColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // DangerLight
			ButtonDangerForegroundPressedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // DangerLight
			ButtonDangerBackgroundColor = Color.FromRgb(0xFF, 0x5E, 0x5E); // DangerNormal
			ButtonDangerBackgroundHoverColor = Color.FromRgb(0xE5, 0x39, 0x35); // DangerHighlight
			ButtonDangerBackgroundPressedColor = Color.FromRgb(0xD3, 0x2F, 0x2F); // DangerPressed
			ButtonDangerBorderColor = Color.FromRgb(0xFF, 0x5E, 0x5E); // DangerNormal
			ButtonDangerBorderHoverColor = Color.FromRgb(0xE5, 0x39, 0x35); // DangerHighlight
			ButtonDangerBorderPressedColor = Color.FromRgb(0xD3, 0x2F, 0x2F); // DangerPressed

			// Button - Disabled
			ButtonDisabledBackgroundColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisabledDisabled
			// Disabled text (168, 168, 168) sits 36 units per channel below the (204, 204, 204)
			// disabled fill. That gap is smaller than the one between (2, 2, 2) text and the (232,
			// 232, 232) fill of an enabled secondary button.
			ButtonDisabledForegroundColor = Color.FromRgb(0xA8, 0xA8, 0xA8); // DisabledText
			ButtonDisabledBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisabledDisabled

			// Button - Flat
			ButtonFlatForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// Flat text stays (2, 2, 2) in all states. Hover uses grey (204, 204, 204) for both
			// background and border, and pressed uses the accent (0, 203, 242) for both.
			ButtonFlatForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // HighlightText
			ButtonFlatForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // PressedText
			ButtonFlatBackgroundHoverColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // HighlightBack
			ButtonFlatBackgroundPressedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // PressedBack
			ButtonFlatBorderHoverColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // HighlightBack
			ButtonFlatBorderPressedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // PressedBack

			// Button - Circle
			ButtonCircleForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // ButtonForeground
			// Circle text is (2, 2, 2) in all states. Hover and pressed backgrounds share (203,
			// 242, 251), so only the border, (98, 227, 255) or (0, 185, 229), tells them apart.
			// The resting border, the badge background and the union background all use (1, 125,
			// 187).
			ButtonCircleForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // ButtonForeground
			ButtonCircleForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // ButtonForeground
			ButtonCircleBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // ButtonBack
			ButtonCircleBackgroundHoverColor = Color.FromRgb(0xCB, 0xF2, 0xFB); // ButtonHighlightBack
			ButtonCircleBackgroundPressedColor = Color.FromRgb(0xCB, 0xF2, 0xFB); // ButtonPressedBack
			ButtonCircleBorderColor = Color.FromRgb(0x01, 0x7D, 0xBB); // ButtonSelectedStroke
			ButtonCircleBorderHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF); // ButtonHighlightStroke
			ButtonCircleBorderPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // ButtonPressedStroke
			ButtonCircleBadgeForegroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // BadgeForeground
			ButtonCircleBadgeBackgroundColor = Color.FromRgb(0x01, 0x7D, 0xBB); // BadgeBack
			ButtonCircleUnionForegroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // WhiteFinger
			ButtonCircleUnionBackgroundColor = Color.FromRgb(0x01, 0x7D, 0xBB); // ::WhiteFinger5-fingerprint-union

			// TextBox
			TextBoxForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// Disabled text here is (103, 103, 103), darker than the (168, 168, 168) used for
			// disabled buttons. The disabled fill (242, 242, 242) differs from the white resting
			// fill by 13 per channel.
			TextBoxForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			TextBoxBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // NormalBack
			TextBoxBackgroundDisabledColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // NormalBack
			TextBoxBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			TextBoxBorderSelectedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // SelectedStroke
			TextBoxButtonForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			TextBoxButtonForegroundHoverColor = Color.FromRgb(0x00, 0xCB, 0xF2); // HighlightText
			TextBoxButtonForegroundPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // PressedText
			TextBoxButtonForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			TextBoxPlaceholderForegroundColor = Color.FromRgb(0x65, 0x6B, 0x75); // SubtextText

			// CheckBox
			CheckBoxForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // ButtonForeground
			// The unchecked pressed border (101, 107, 117) equals the unchecked rest border, so
			// pressing an unchecked box shows no border change in the default palette. The radio
			// button group below uses the same literals.
			CheckBoxForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // ButtonForegroundDisabled
			CheckBoxBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // NormalBack
			CheckBoxBorderCheckedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // CheckedStroke
			CheckBoxBorderCheckedHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF); // CheckedHighlightStroke
			CheckBoxBorderCheckedPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // CheckedPressedStroke
			CheckBoxBorderUncheckedColor = Color.FromRgb(0x65, 0x6B, 0x75); // UncheckedStroke
			CheckBoxBorderUncheckedHoverColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // UncheckedHighlightStroke
			CheckBoxBorderUncheckedPressedColor = Color.FromRgb(0x65, 0x6B, 0x75); // UncheckedPressedStroke
			CheckBoxBorderDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke

			// RadioButton
			RadioButtonForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // ButtonForeground
			// These are the same values as the check box group, field for field, without a
			// background assignment.
			RadioButtonForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // ButtonForegroundDisabled
			RadioButtonBorderCheckedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // CheckedStroke
			RadioButtonBorderCheckedHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF); // CheckedHighlightStroke
			RadioButtonBorderCheckedPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // CheckedPressedStroke
			RadioButtonBorderUncheckedColor = Color.FromRgb(0x65, 0x6B, 0x75); // UncheckedStroke
			RadioButtonBorderUncheckedHoverColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // UncheckedHighlightStroke
			RadioButtonBorderUncheckedPressedColor = Color.FromRgb(0x65, 0x6B, 0x75); // UncheckedPressedStroke
			RadioButtonBorderDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			
			// ToggleButton
			ToggleButtonForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // ButtonForeground
			// The eight switch assignments copy the check box foreground and border values, and
			// the inner background is white.
			ToggleButtonForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // ButtonForegroundDisabled
			ToggleButtonSwitchCheckedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // CheckedStroke
			ToggleButtonSwitchCheckedHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF); // CheckedHighlightStroke
			ToggleButtonSwitchCheckedPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // CheckedPressedStroke
			ToggleButtonSwitchUncheckedColor = Color.FromRgb(0x65, 0x6B, 0x75); // UncheckedStroke
			ToggleButtonSwitchUncheckedHoverColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // UncheckedHighlightStroke
			ToggleButtonSwitchUncheckedPressedColor = Color.FromRgb(0x65, 0x6B, 0x75); // UncheckedPressedStroke
			ToggleButtonSwitchBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SwitchInsideBack
			ToggleButtonSwitchPointDisabledColor = Color.FromRgb(0xA8, 0xA8, 0xA8); // DisabledPointBack
			ToggleButtonSwitchDisabledColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // DisabledSwitchStroke

			// ProgressBar
			ProgressBarForegroundColor = Color.FromRgb(0x00, 0xCB, 0xF2); // ProgressForeground
			// The completed value (0, 150, 214) is 53 below the in-progress accent in green and 28
			// below it in blue. In the default palette, that difference is the only thing
			// separating a completed bar from one still running.
			ProgressBarForegroundCompletedColor = Color.FromRgb(0x00, 0x96, 0xD6); // CompletedForeground
			ProgressBarBackgroundColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // NormalBack
			ProgressBarBorderColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // NormalStroke

			// Slider
			SliderForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // SliderShortText
			// Disabled slider text (204, 204, 204) equals the disabled track color. The disabled
			// thumb (135, 135, 135) is darker than the enabled track (168, 168, 168).
			SliderForegroundDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisabledText
			SliderBackgroundColor = Color.FromRgb(0xA8, 0xA8, 0xA8); // SliderFrameStroke
			SliderBackgroundDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisabledStroke
			SliderThumbColor = Color.FromRgb(0x00, 0xCB, 0xF2); // NormalBack
			SliderThumbHoverColor = Color.FromRgb(0x62, 0xE3, 0xFF); // HighlightBack
			SliderThumbPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // PressedBack
			SliderThumbDisabledColor = Color.FromRgb(0x87, 0x87, 0x87); // DisabledStroke
			SliderSelectionColor = Color.FromRgb(0x00, 0x96, 0xD6); // SliderSelectionStroke

			// ComboBox
			ComboBoxForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// The closed combo box repeats the text box defaults for text, fill, border and
			// editing border. The drop-down arrow rests at (204, 204, 204), the same grey as the
			// border, and darkens to (2, 2, 2) on hover and press. The popup fill and border are
			// both (242, 242, 242).
			ComboBoxForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			ComboBoxBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // NormalBack
			ComboBoxBackgroundDisabledColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // NormalBack
			ComboBoxBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			ComboBoxBorderEditingColor = Color.FromRgb(0x00, 0xCB, 0xF2); // SelectedStroke
			ComboBoxButtonForegroundColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // SelectedNormalStroke
			ComboBoxButtonForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // HighlightText
			ComboBoxButtonForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // PressedText
			ComboBoxButtonBackgroundPressedColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // PressedBack
			ComboBoxPopupBackgroundColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // NormalBack
			ComboBoxPopupBorderColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // NormalStroke 
			ComboBoxPlaceholderForegroundColor = Color.FromRgb(0x65, 0x6B, 0x75); // SubtextText
			ComboBoxItemForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			ComboBoxItemForegroundHighlightedColor = Color.FromRgb(0x02, 0x02, 0x02); // HighlightText
			ComboBoxItemForegroundSelectedColor = Color.FromRgb(0x02, 0x02, 0x02); // SelectedText
			ComboBoxItemForegroundSelectedHighlightedColor = Color.FromRgb(0x02, 0x02, 0x02); // HighlightText
			ComboBoxItemForegroundDisabledColor = Color.FromRgb(0xA0, 0xA0, 0xA0); // InactiveText
			ComboBoxItemBackgroundHighlightedColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // HighlightBack
			ComboBoxItemBackgroundSelectedColor = Color.FromRgb(0x62, 0xE3, 0xFF); // SelectedHighlightBack
			ComboBoxItemBackgroundSelectedHighlightedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // SelectedBack

			// ListBox
			ListBoxBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			// Default list item text is (2, 2, 2) in the rest, hover and selected states, so only
			// backgrounds change, matching the combo box item values. A selected but disabled item
			// gets (232, 232, 232), the same grey as hover.
			ListBoxItemForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			ListBoxItemForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // HighlightText
			ListBoxItemForegroundSelectedColor = Color.FromRgb(0x02, 0x02, 0x02); // SelectedText
			ListBoxItemForegroundSelectedHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // HighlightText
			ListBoxItemForegroundDisabledColor = Color.FromRgb(0xA0, 0xA0, 0xA0); // InactiveText
			ListBoxItemBackgroundHoverColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // HighlightBack
			ListBoxItemBackgroundSelectedColor = Color.FromRgb(0x62, 0xE3, 0xFF); // SelectedHighlightBack
			ListBoxItemBackgroundSelectedHoverColor = Color.FromRgb(0x00, 0xB9, 0xE5); // SelectedBack
			ListBoxItemBackgroundSelectedDisabledColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // HighlightBack -> HighlightBack

			// Expander
			ExpanderBackgroundColor = Color.FromRgb(0xFA, 0xFA, 0xFA); // NormalBack
			// The expander panel (250, 250, 250) equals the group background, and the arrow uses
			// (103, 103, 103).
			ExpanderBorderColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // NormalStroke
			ExpanderArrowColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText

			// TabItem
			TabItemForegroundColor = Color.FromRgb(0x67, 0x67, 0x67); // NormalText
			// Unselected tabs use (103, 103, 103) text on (242, 242, 242) with a white border.
			// Selecting a tab switches it to (2, 2, 2) text on white with an accent border.
			TabItemForegroundSelectedColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			TabItemForegroundDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisabledText
			TabItemBackgroundColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // FrameBack
			TabItemBackgroundHoverColor = Color.FromRgb(0xCB, 0xF2, 0xFB); // FrameHighlightBack
			TabItemBackgroundSelectedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // FrameSelectedBack
			TabItemBorderColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // FrameNormalStroke
			TabItemBorderSelectedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // FrameSelectedStroke

			// ScrollViewer
			ScrollViewerBackgroundColor = Color.FromRgb(0xF3, 0xF4, 0xF7); // TrackBack
			// The track, its border, and the resting button fill and border are all (243, 244,
			// 247), while the disabled button border alone is (240, 240, 240). Button text is (96,
			// 96, 96) at rest and on hover, and turns white on the pressed fill (169, 173, 181).
			ScrollViewerBorderColor = Color.FromRgb(0xF3, 0xF4, 0xF7); // TrackBack
			ScrollViewerButtonForegroundColor = Color.FromRgb(0x60, 0x60, 0x60); // ScrollButtonGripper
			ScrollViewerButtonForegroundHoverColor = Color.FromRgb(0x60, 0x60, 0x60); // ScrollButtonGripper
			ScrollViewerButtonForegroundPressedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // ScrollButtonGripper
			ScrollViewerButtonForegroundDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisabledText
			ScrollViewerButtonBackgroundColor = Color.FromRgb(0xF3, 0xF4, 0xF7); // TrackNormalBack
			ScrollViewerButtonBackgroundHoverColor = Color.FromRgb(0xCE, 0xD2, 0xD8); // TrackHighlightBack
			ScrollViewerButtonBackgroundPressedColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // TrackPressedBack
			ScrollViewerButtonBackgroundDisabledColor = Color.FromRgb(0xF3, 0xF4, 0xF7); // TrackNormalBack -> TrackNormalBack
			ScrollViewerButtonBorderColor = Color.FromRgb(0xF3, 0xF4, 0xF7); // TrackBack
			ScrollViewerButtonBorderHoverColor = Color.FromRgb(0xCE, 0xD2, 0xD8); // TrackHighlightBack
			ScrollViewerButtonBorderPressedColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // TrackPressedBack
			ScrollViewerButtonBorderDisabledColor = Color.FromRgb(0xF0, 0xF0, 0xF0); // TrackBack -> TrackBack
			ScrollViewerThumbBackgroundColor = Color.FromRgb(0xCE, 0xD2, 0xD8); // ScrollNormalBack
			ScrollViewerThumbBackgroundHoverColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // ScrollHighlightBack
			ScrollViewerThumbBackgroundPressedColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // ScrollPressedBack
			ScrollViewerThumbBorderColor = Color.FromRgb(0xCD, 0xCD, 0xCD); // ScrollNormalStroke
			ScrollViewerThumbBorderHoverColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // ScrollHighlightStroke
			ScrollViewerThumbBorderPressedColor = Color.FromRgb(0xA9, 0xAD, 0xB5); // ScrollPressedStroke

			// DatePicker
			DatePickerForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// These use the same literals as the text box group, in the same order.
			DatePickerForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			DatePickerBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // NormalBack
			DatePickerBackgroundDisabledColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // NormalBack
			DatePickerBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			DatePickerBorderSelectedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // SelectedStroke
			DatePickerButtonForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			DatePickerButtonForegroundHoverColor = Color.FromRgb(0x00, 0xCB, 0xF2); // HighlightText
			DatePickerButtonForegroundPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // PressedText
			DatePickerButtonForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			DatePickerPlaceholderForegroundColor = Color.FromRgb(0x65, 0x6B, 0x75); // SubtextText

			// Calendar
			CalendarBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			// The calendar frame and the day-button borders both rest at (204, 204, 204).
			// Navigation arrows rest at (103, 103, 103) and keep that value when disabled, so in
			// the default palette a disabled arrow matches an enabled one at rest.
			CalendarBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // NormalBack
			CalendarForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			CalendarHeaderForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			CalendarHeaderForegroundHoverColor = Color.FromRgb(0x00, 0xCB, 0xF2); // HighlightText
			CalendarHeaderForegroundPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // PressedText
			CalendarHeaderForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			CalendarNavigationForegroundColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			CalendarNavigationForegroundHoverColor = Color.FromRgb(0x00, 0xCB, 0xF2); // HighlightText
			CalendarNavigationForegroundPressedColor = Color.FromRgb(0x00, 0xB9, 0xE5); // PressedText
			CalendarNavigationForegroundDisabledColor = Color.FromRgb(0x67, 0x67, 0x67); // DisabledText
			CalendarButtonBorderColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // NormalStroke
			CalendarButtonBorderHoverColor = Color.FromRgb(0x00, 0xB9, 0xE5); // HighlightStroke
			CalendarButtonBorderSelectedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // SelectedStroke
			CalendarButtonBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // NormalBack
			CalendarButtonBackgroundHoverColor = Color.FromRgb(0xCB, 0xF2, 0xFB); // HighlightBack
			CalendarButtonBackgroundSelectedColor = Color.FromRgb(0xCB, 0xF2, 0xFB); // SelectedHighlightBack
			CalendarButtonBackgroundBlackedOutColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // NormalBack
			CalendarButtonBackgroundInactiveColor = Color.FromRgb(0xF2, 0xF2, 0xF2); // SelectedElsewhereBack
			CalendarButtonForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// Hover and selected day text stay (2, 2, 2). In the default palette, day state
			// therefore shows through fill and border only.
			CalendarButtonForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText -> HighlightText
			CalendarButtonForegroundSelectedColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText -> SelectedText
			CalendarButtonForegroundBlackedOutColor = Color.FromRgb(0xA8, 0xA8, 0xA8); // InactiveText
			CalendarButtonForegroundInactiveColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText

			// GroupBox
			GroupBoxBorderColor = Color.FromRgb(0x01, 0x7D, 0xBB); // GroupBoxBack

			// ToolTip
			ToolTipForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// The tool tip fill (243, 245, 247) differs from the scroll track (243, 244, 247) by
			// one unit of green.
			ToolTipBackgroundColor = Color.FromRgb(0xF3, 0xF5, 0xF7); // InfoBack
			ToolTipBorderColor = Color.FromRgb(0xCE, 0xD2, 0xD8); // InfoStroke

			// Application Header
			ApplicationHeaderBackgroundColor = Color.FromRgb(0x01, 0x7D, 0xBB); // HeaderBack
			// The header bar and the resting header buttons share (1, 125, 187) for fill and
			// border, so resting buttons blend into the bar. Hover uses (0, 185, 229) and pressed
			// uses (98, 227, 255), the reverse of the primary button, where the lighter (98, 227,
			// 255) is the hover value.
			ApplicationHeaderForegroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // HeaderForeground
			ApplicationHeaderButtonForegroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SysButtonNormalText
			ApplicationHeaderButtonForegroundHoverColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SysButtonHighlightText
			ApplicationHeaderButtonForegroundPressedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SysButtonPressedText
			ApplicationHeaderButtonBackgroundColor = Color.FromRgb(0x01, 0x7D, 0xBB); // HeaderBack
			ApplicationHeaderButtonBackgroundHoverColor = Color.FromRgb(0x00, 0xB9, 0xE5); // HighlightBack
			ApplicationHeaderButtonBackgroundPressedColor = Color.FromRgb(0x62, 0xE3, 0xFF); // PressedBack
			ApplicationHeaderButtonBorderColor = Color.FromRgb(0x01, 0x7D, 0xBB); // HeaderBack
			ApplicationHeaderButtonBorderHoverColor = Color.FromRgb(0x00, 0xB9, 0xE5); // HighlightStroke
			ApplicationHeaderButtonBorderPressedColor = Color.FromRgb(0x62, 0xE3, 0xFF); // PressedStroke

			// Side Menu
			SideMenuBackgroundColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBack
			// The expand button background stays (21, 43, 66) on hover, so the hover change shows
			// in the text alone, from (194, 197, 200) to the accent (0, 203, 242). Lowercase hex
			// digits such as 0x2b denote the same numbers as uppercase ones.
			SideMenuExpandButtonForegroundColor = Color.FromRgb(0xC2, 0xC5, 0xC8); // DrawerMenu
			SideMenuExpandButtonForegroundHoverColor = Color.FromRgb(0x00, 0xcb, 0xf2); // DrawerHighlight
			SideMenuExpandButtonBackgroundColor = Color.FromRgb(0x15, 0x2b, 0x42); // ScrollBack
			SideMenuExpandButtonBackgroundHoverColor = Color.FromRgb(0x15, 0x2b, 0x42); // ScrollBack
			SideMenuScrollBarThumbColor = Color.FromRgb(0xC2, 0xC5, 0xC8); // ThumbBack
			SideMenuScrollBarThumbHoverColor = Color.FromRgb(0x00, 0xcb, 0xf2); // ThumbHighlightBack
			SideMenuHeaderItemForegroundColor = Color.FromRgb(0xC2, 0xC5, 0xC8); // SideMenuMenu
			// Disabled menu text (204, 204, 204) is 10, 7 and 4 units lighter per channel than the
			// resting text (194, 197, 200).
			SideMenuHeaderItemForegroundDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisableMenu
			SideMenuHeaderItemForegroundExpandedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SideMenuExpanded
			SideMenuHeaderItemForegroundSelectedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SideMenuSelected
			SideMenuHeaderItemForegroundSelectedExpandedColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // SideMenuSelected
			SideMenuHeaderItemBackgroundColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBack
			SideMenuHeaderItemBackgroundExpandedColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBackExpanded
			SideMenuHeaderItemBackgroundSelectedColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBackSelected
			SideMenuHeaderItemBackgroundSelectedExpandedColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBackSelected
			SideMenuHeaderItemBorderColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBack
			// Apart from the text colors, the selected border is the only header item value that
			// departs from (21, 43, 66).
			SideMenuHeaderItemBorderSelectedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // SideMenuStrokeSelected
			SideMenuSubItemForegroundColor = Color.FromRgb(0xC2, 0xC5, 0xC8); // SideMenuMenu
			SideMenuSubItemForegroundDisabledColor = Color.FromRgb(0xCC, 0xCC, 0xCC); // DisableMenu
			// A selected sub item is marked by accent text (0, 203, 242), while a selected header
			// item uses white text. Both keep the (21, 43, 66) fill.
			SideMenuSubItemForegroundSelectedColor = Color.FromRgb(0x00, 0xCB, 0xF2); // SideMenuSelected
			SideMenuSubItemBackgroundColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBack
			SideMenuSubItemBackgroundSelectedColor = Color.FromRgb(0x15, 0x2b, 0x42); // SideMenuBack

			// Settings Tile
			SettingsTileForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// Settings tile text is (2, 2, 2) in all states. Fill and border share (250, 250, 250)
			// at rest, (232, 232, 232) on hover and (98, 227, 255) when pressed.
			SettingsTileForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			SettingsTileForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			SettingsTileBackgroundColor = Color.FromRgb(0xFA, 0xFA, 0xFA); // ButtonBack
			SettingsTileBackgroundHoverColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // ButtonHighlightBack
			SettingsTileBackgroundPressedColor = Color.FromRgb(0x62, 0xE3, 0xFF); // ButtonPressedBack
			SettingsTileBorderColor = Color.FromRgb(0xFA, 0xFA, 0xFA); // ButtonBack
			SettingsTileBorderHoverColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // ButtonHighlightStroke
			SettingsTileBorderPressedColor = Color.FromRgb(0x62, 0xE3, 0xFF); // ButtonPressedStroke

			// Home Tile
			HomeTileForegroundColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			// Home tiles repeat the settings tile pattern from a white base. Hover and pressed
			// both use (232, 232, 232) for fill and border.
			HomeTileForegroundHoverColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			HomeTileForegroundPressedColor = Color.FromRgb(0x02, 0x02, 0x02); // NormalText
			HomeTileBackgroundColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // TileBackground
			HomeTileBackgroundHoverColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // TileHighlight
			HomeTileBackgroundPressedColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // TilePressed
			HomeTileBorderColor = Color.FromRgb(0xFF, 0xFF, 0xFF); // TileBackground
			HomeTileBorderHoverColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // TileHighlight
			HomeTileBorderPressedColor = Color.FromRgb(0xE8, 0xE8, 0xE8); // TilePressed

			// High contrast mode detection and adjustment
			if (!SystemParameters.HighContrast) return;

			// Accent
			AccentColor = SystemColors.ControlTextColor; // ButtonText
			// This point is reached only when SystemParameters.HighContrast was true at the moment
			// the constructor ran. From here each field is overwritten with a system color read
			// now. Because Color is a value type, the field keeps that snapshot, so later changes
			// to the system scheme are not picked up. The accent trio collapses to control text,
			// and both accent text colors become the control background.
			AccentLightColor = SystemColors.ControlTextColor; // ButtonText
			AccentDarkColor = SystemColors.ControlTextColor; // ButtonText
			AccentTextDarkColor = SystemColors.ControlColor; // Button
			AccentTextLightColor = SystemColors.ControlColor; // Button

			// Foreground and Background
			ForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Foreground and background map to the system window text on window pair, the pair
			// used by most content-area fields below.
			BackgroundColor = SystemColors.WindowColor; // Window

			// Group
			GroupBackgroundColor = SystemColors.WindowColor; // Window
			// The group fill becomes window, the same as the page background, so under high
			// contrast a group is set apart only by its window-frame border.
			GroupBorderColor = SystemColors.WindowFrameColor; // WindowFrame

			// Validation
			ValidationPopupBackgroundColor = SystemColors.HighlightColor; // Highlight
			// Validation uses highlight and highlight text, and the control border is highlight
			// whether selected or not.
			ValidationPopupForegroundColor = SystemColors.HighlightTextColor; // HighlightText
			ValidationControlBackgroundColor = SystemColors.WindowColor; // Window
			ValidationControlBorderColor = SystemColors.HighlightColor; // Highlight
			ValidationControlBorderSelectedColor = SystemColors.HighlightColor; // Highlight

			// Button - Primary
			ButtonPrimaryForegroundColor = SystemColors.HighlightTextColor; // HighlightText
			// Primary buttons become highlight text on highlight at rest and on hover. When
			// pressed they switch to control text on the control color. Borders are window-frame
			// in all three states.
			ButtonPrimaryForegroundHoverColor = SystemColors.HighlightTextColor; // HighlightText
			ButtonPrimaryForegroundPressedColor = SystemColors.ControlTextColor; // ButtonText
			ButtonPrimaryBackgroundColor = SystemColors.HighlightColor; // Highlight
			ButtonPrimaryBackgroundHoverColor = SystemColors.HighlightColor; // Highlight
			ButtonPrimaryBackgroundPressedColor = SystemColors.ControlColor; // Button
			ButtonPrimaryBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonPrimaryBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonPrimaryBorderPressedColor = SystemColors.WindowFrameColor; // WindowFrame

			// Button - Secondary
			ButtonSecondaryForegroundColor = SystemColors.ControlTextColor; // ButtonText
			// Secondary buttons rest as control text on the control color and become highlight
			// text on highlight on hover. Pressed returns to the resting pair.
			ButtonSecondaryForegroundHoverColor = SystemColors.HighlightTextColor; // HighlightText
			ButtonSecondaryForegroundPressedColor = SystemColors.ControlTextColor; // ButtonText
			ButtonSecondaryBackgroundColor = SystemColors.ControlColor; // Button
			ButtonSecondaryBackgroundHoverColor = SystemColors.HighlightColor; // Highlight
			ButtonSecondaryBackgroundPressedColor = SystemColors.ControlColor; // Button
			ButtonSecondaryBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonSecondaryBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonSecondaryBorderPressedColor = SystemColors.WindowFrameColor; // WindowFrame

			// Button - Danger
			ButtonDangerForegroundColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText
			// Danger buttons use the active caption pair at rest and when pressed, and highlight
			// on hover. Their borders are window-frame throughout.
			ButtonDangerForegroundHoverColor = SystemColors.HighlightTextColor; // HighlightText
			ButtonDangerForegroundPressedColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText
			ButtonDangerBackgroundColor = SystemColors.ActiveCaptionColor; // ActiveCaption
			ButtonDangerBackgroundHoverColor = SystemColors.HighlightColor; // Highlight
			ButtonDangerBackgroundPressedColor = SystemColors.ActiveCaptionColor; // ActiveCaption
			ButtonDangerBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonDangerBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonDangerBorderPressedColor = SystemColors.WindowFrameColor; // WindowFrame

			// Button - Disabled
			ButtonDisabledBackgroundColor = SystemColors.WindowColor; // Window
			// Disabled buttons show gray text with a gray-text border on the window color.
			ButtonDisabledForegroundColor = SystemColors.GrayTextColor; // GrayText
			ButtonDisabledBorderColor = SystemColors.GrayTextColor; // GrayText

			// Button - Flat
			ButtonFlatForegroundColor = SystemColors.ControlTextColor; // ButtonText
			// Flat buttons keep control text at rest, take window text on window when hovered, and
			// take highlight text on highlight when pressed. The hover and pressed borders are
			// both window-frame.
			ButtonFlatForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			ButtonFlatForegroundPressedColor = SystemColors.HighlightTextColor; // HighlightText
			ButtonFlatBackgroundHoverColor = SystemColors.WindowColor; // Window
			ButtonFlatBackgroundPressedColor = SystemColors.HighlightColor; // Highlight
			ButtonFlatBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonFlatBorderPressedColor = SystemColors.WindowFrameColor; // WindowFrame

			// Button - Circle
			ButtonCircleForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Circle buttons keep window text on window in all states. The border goes from
			// window-frame at rest to highlight on hover and press. Badge and union both become
			// highlight text on highlight.
			ButtonCircleForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			ButtonCircleForegroundPressedColor = SystemColors.WindowTextColor; // WindowText
			ButtonCircleBackgroundColor = SystemColors.WindowColor; // Window
			ButtonCircleBackgroundHoverColor = SystemColors.WindowColor; // Window
			ButtonCircleBackgroundPressedColor = SystemColors.WindowColor; // Window
			ButtonCircleBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ButtonCircleBorderHoverColor = SystemColors.HighlightColor; // Highlight
			ButtonCircleBorderPressedColor = SystemColors.HighlightColor; // Highlight
			ButtonCircleBadgeForegroundColor = SystemColors.HighlightTextColor; // HighlightText
			ButtonCircleBadgeBackgroundColor = SystemColors.HighlightColor; // Highlight
			ButtonCircleUnionForegroundColor = SystemColors.HighlightTextColor; // HighlightText
			ButtonCircleUnionBackgroundColor = SystemColors.HighlightColor; // Highlight

			// TextBox
			TextBoxForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Text fields use window text on window. When disabled, the fill stays window and the
			// text switches to gray text. Both border states are window-frame, so selection no
			// longer changes the border color.
			TextBoxForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			TextBoxBackgroundColor = SystemColors.WindowColor; // Window
			TextBoxBackgroundDisabledColor = SystemColors.WindowColor; // Window
			TextBoxBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			TextBoxBorderSelectedColor = SystemColors.WindowFrameColor; // WindowFrame
			TextBoxButtonForegroundColor = SystemColors.ControlTextColor; // ButtonText
			TextBoxButtonForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			TextBoxButtonForegroundPressedColor = SystemColors.WindowTextColor; // WindowText
			TextBoxButtonForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			TextBoxPlaceholderForegroundColor = SystemColors.ControlTextColor; // ButtonText

			// CheckBox
			CheckBoxForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Check box text follows window text, or gray text when disabled, and all seven border
			// fields take window-frame.
			CheckBoxForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			CheckBoxBackgroundColor = SystemColors.WindowColor; // Window
			CheckBoxBorderCheckedColor = SystemColors.WindowFrameColor; // WindowFrame
			CheckBoxBorderCheckedHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			CheckBoxBorderCheckedPressedColor = SystemColors.WindowFrameColor; // WindowFrame
			CheckBoxBorderUncheckedColor = SystemColors.WindowFrameColor; // WindowFrame
			CheckBoxBorderUncheckedHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			CheckBoxBorderUncheckedPressedColor = SystemColors.WindowFrameColor; // WindowFrame
			CheckBoxBorderDisabledColor = SystemColors.WindowFrameColor; // WindowFrame

			// RadioButton
			RadioButtonForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Radio button values match the check box mapping, field for field.
			RadioButtonForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			RadioButtonBorderCheckedColor = SystemColors.WindowFrameColor; // WindowFrame
			RadioButtonBorderCheckedHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			RadioButtonBorderCheckedPressedColor = SystemColors.WindowFrameColor; // WindowFrame
			RadioButtonBorderUncheckedColor = SystemColors.WindowFrameColor; // WindowFrame
			RadioButtonBorderUncheckedHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			RadioButtonBorderUncheckedPressedColor = SystemColors.WindowFrameColor; // WindowFrame
			RadioButtonBorderDisabledColor = SystemColors.WindowFrameColor; // WindowFrame

			// ToggleButton
			ToggleButtonForegroundColor = SystemColors.WindowTextColor; // WindowText
			// The toggle switch outlines all become window-frame, like the check box borders. The
			// inner fill is window, and the disabled point is gray text.
			ToggleButtonForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			ToggleButtonSwitchCheckedColor = SystemColors.WindowFrameColor; // WindowFrame
			ToggleButtonSwitchCheckedHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			ToggleButtonSwitchCheckedPressedColor = SystemColors.WindowFrameColor; // WindowFrame
			ToggleButtonSwitchUncheckedColor = SystemColors.WindowFrameColor; // WindowFrame
			ToggleButtonSwitchUncheckedHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			ToggleButtonSwitchUncheckedPressedColor = SystemColors.WindowFrameColor; // WindowFrame
			ToggleButtonSwitchBackgroundColor = SystemColors.WindowColor; // Window
			ToggleButtonSwitchPointDisabledColor = SystemColors.GrayTextColor; // GrayText
			ToggleButtonSwitchDisabledColor = SystemColors.WindowFrameColor; // WindowFrame

			// ProgressBar
			ProgressBarForegroundColor = SystemColors.HighlightColor; // Highlight
			// Both progress fill states use highlight, over a window-colored track with a
			// window-frame border.
			ProgressBarForegroundCompletedColor = SystemColors.HighlightColor; // Highlight
			ProgressBarBackgroundColor = SystemColors.WindowColor; // Window
			ProgressBarBorderColor = SystemColors.WindowFrameColor; // WindowFrame

			// Slider
			SliderForegroundColor = SystemColors.WindowTextColor; // WindowText
			// The slider track uses window-frame whether enabled or disabled. Enabled thumbs are
			// highlight in all three states, and a disabled thumb is window-frame. The selection
			// is the only field assigned from the system active border color.
			SliderForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			SliderBackgroundColor = SystemColors.WindowFrameColor; // WindowFrame
			SliderBackgroundDisabledColor = SystemColors.WindowFrameColor; // WindowFrame
			SliderThumbColor = SystemColors.HighlightColor; // Highlight
			SliderThumbHoverColor = SystemColors.HighlightColor; // Highlight
			SliderThumbPressedColor = SystemColors.HighlightColor; // Highlight
			SliderThumbDisabledColor = SystemColors.WindowFrameColor; // WindowFrame
			SliderSelectionColor = SystemColors.ActiveBorderColor; // ActiveBorder

			// ComboBox
			ComboBoxForegroundColor = SystemColors.ControlTextColor; // ButtonText
			// The drop-down arrow is control text at rest and when pressed, and highlight on
			// hover; its pressed background is highlight. Items use window text normally, and
			// highlight text on highlight when highlighted or selected.
			ComboBoxForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			ComboBoxBackgroundColor = SystemColors.WindowColor; // Window
			ComboBoxBackgroundDisabledColor = SystemColors.WindowColor; // Window
			ComboBoxBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ComboBoxBorderEditingColor = SystemColors.WindowFrameColor; // WindowFrame
			ComboBoxButtonForegroundColor = SystemColors.ControlTextColor; // ButtonText
			ComboBoxButtonForegroundHoverColor = SystemColors.HighlightColor; // Highlight
			ComboBoxButtonForegroundPressedColor = SystemColors.ControlTextColor; // ButtonText
			ComboBoxButtonBackgroundPressedColor = SystemColors.HighlightColor; // Highlight
			ComboBoxPopupBackgroundColor = SystemColors.WindowColor; // Window
			ComboBoxPopupBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ComboBoxPlaceholderForegroundColor = SystemColors.ControlTextColor; // ButtonText
			ComboBoxItemForegroundColor = SystemColors.WindowTextColor; // WindowText
			ComboBoxItemForegroundHighlightedColor = SystemColors.HighlightTextColor; // HighlightText
			ComboBoxItemForegroundSelectedColor = SystemColors.HighlightTextColor; // HighlightText
			ComboBoxItemForegroundSelectedHighlightedColor = SystemColors.HighlightTextColor; // HighlightText
			ComboBoxItemForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			ComboBoxItemBackgroundHighlightedColor = SystemColors.HighlightColor; // Highlight
			ComboBoxItemBackgroundSelectedColor = SystemColors.HighlightColor; // Highlight
			ComboBoxItemBackgroundSelectedHighlightedColor = SystemColors.HighlightColor; // Highlight

			// ListBox
			ListBoxBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			// List items keep window text on window on hover. Selected items, hovered or not, use
			// highlight text on highlight, and a selected disabled item goes back to the window
			// fill.
			ListBoxItemForegroundColor = SystemColors.WindowTextColor; // WindowText
			ListBoxItemForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			ListBoxItemForegroundSelectedColor = SystemColors.HighlightTextColor; // HighlightText
			ListBoxItemForegroundSelectedHoverColor = SystemColors.HighlightTextColor; // HighlightText
			ListBoxItemForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			ListBoxItemBackgroundHoverColor = SystemColors.WindowColor; // Window
			ListBoxItemBackgroundSelectedColor = SystemColors.HighlightColor; // Highlight
			ListBoxItemBackgroundSelectedHoverColor = SystemColors.HighlightColor; // Highlight
			ListBoxItemBackgroundSelectedDisabledColor = SystemColors.WindowColor; // Window

			// Expander
			ExpanderBackgroundColor = SystemColors.WindowColor; // Window
			// The expander panel, border and arrow take window, window-frame and control text.
			ExpanderBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			ExpanderArrowColor = SystemColors.ControlTextColor; // ButtonText

			// TabItem
			TabItemForegroundColor = SystemColors.ControlTextColor; // ButtonText
			// Tab text is control text whether selected or not, and gray text when disabled. All
			// three tab backgrounds and the unselected border are window, so only the highlight
			// border marks the selected tab.
			TabItemForegroundSelectedColor = SystemColors.ControlTextColor; // ButtonText
			TabItemForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			TabItemBackgroundColor = SystemColors.WindowColor; // Window
			TabItemBackgroundHoverColor = SystemColors.WindowColor; // Window
			TabItemBackgroundSelectedColor = SystemColors.WindowColor; // Window
			TabItemBorderColor = SystemColors.WindowColor; // Window
			TabItemBorderSelectedColor = SystemColors.HighlightColor; // Highlight

			// ScrollViewer
			ScrollViewerBackgroundColor = SystemColors.ControlTextColor; // ButtonText
			// The track and its border take control text, the system text color. The line buttons
			// and thumb use the control color for their fill and control text for their text and
			// borders. The disabled button's text and border use gray text.
			ScrollViewerBorderColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonForegroundColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonForegroundHoverColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonForegroundPressedColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			ScrollViewerButtonBackgroundColor = SystemColors.ControlColor; // Button
			ScrollViewerButtonBackgroundHoverColor = SystemColors.ControlColor; // Button
			ScrollViewerButtonBackgroundPressedColor = SystemColors.ControlColor; // Button
			ScrollViewerButtonBackgroundDisabledColor = SystemColors.ControlColor; // Button
			ScrollViewerButtonBorderColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonBorderHoverColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonBorderPressedColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerButtonBorderDisabledColor = SystemColors.GrayTextColor; // GrayText
			ScrollViewerThumbBackgroundColor = SystemColors.ControlColor; // Button
			ScrollViewerThumbBackgroundHoverColor = SystemColors.ControlColor; // Button
			ScrollViewerThumbBackgroundPressedColor = SystemColors.ControlColor; // Button
			ScrollViewerThumbBorderColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerThumbBorderHoverColor = SystemColors.ControlTextColor; // ButtonText
			ScrollViewerThumbBorderPressedColor = SystemColors.ControlTextColor; // ButtonText

			// DatePicker
			DatePickerForegroundColor = SystemColors.WindowTextColor; // WindowText
			// This is the same mapping as the text box group, field for field.
			DatePickerForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			DatePickerBackgroundColor = SystemColors.WindowColor; // Window
			DatePickerBackgroundDisabledColor = SystemColors.WindowColor; // Window
			DatePickerBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			DatePickerBorderSelectedColor = SystemColors.WindowFrameColor; // WindowFrame
			DatePickerButtonForegroundColor = SystemColors.ControlTextColor; // ButtonText
			DatePickerButtonForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			DatePickerButtonForegroundPressedColor = SystemColors.WindowTextColor; // WindowText
			DatePickerButtonForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			DatePickerPlaceholderForegroundColor = SystemColors.ControlTextColor; // ButtonText

			// Calendar
			CalendarBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			// Header and navigation text rest at window text, turn highlight on hover and press,
			// and turn gray text when disabled. Day buttons use highlight text on highlight for
			// hover and selection. Blacked-out days use gray text on window, and inactive days use
			// control text on the control color.
			CalendarBackgroundColor = SystemColors.WindowColor; // Window
			CalendarForegroundColor = SystemColors.WindowTextColor; // WindowText
			CalendarHeaderForegroundColor = SystemColors.WindowTextColor; // WindowText
			CalendarHeaderForegroundHoverColor = SystemColors.HighlightColor; // Highlight
			CalendarHeaderForegroundPressedColor = SystemColors.HighlightColor; // Highlight
			CalendarHeaderForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			CalendarNavigationForegroundColor = SystemColors.WindowTextColor; // WindowText
			CalendarNavigationForegroundHoverColor = SystemColors.HighlightColor; // Highlight
			CalendarNavigationForegroundPressedColor = SystemColors.HighlightColor; // Highlight
			CalendarNavigationForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			CalendarButtonBorderColor = SystemColors.WindowFrameColor; // WindowFrame
			CalendarButtonBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			CalendarButtonBorderSelectedColor = SystemColors.WindowFrameColor; // WindowFrame
			CalendarButtonBackgroundColor = SystemColors.WindowColor; // Window
			CalendarButtonBackgroundHoverColor = SystemColors.HighlightColor; // Highlight
			CalendarButtonBackgroundSelectedColor = SystemColors.HighlightColor; // Highlight
			CalendarButtonBackgroundBlackedOutColor = SystemColors.WindowColor; // Window
			CalendarButtonBackgroundInactiveColor = SystemColors.ControlColor; // Button
			CalendarButtonForegroundColor = SystemColors.WindowTextColor; // WindowText
			CalendarButtonForegroundHoverColor = SystemColors.HighlightTextColor; // HighlightText
			CalendarButtonForegroundSelectedColor = SystemColors.HighlightTextColor; // HighlightText
			CalendarButtonForegroundBlackedOutColor = SystemColors.GrayTextColor; // GrayText
			CalendarButtonForegroundInactiveColor = SystemColors.ControlTextColor; // ButtonText

			// GroupBox
			GroupBoxBorderColor = SystemColors.WindowFrameColor; // WindowFrame

			// ToolTip
			ToolTipForegroundColor = SystemColors.InfoTextColor; // InfoText
			// Tool tips use the system info pair. The border reuses info text, so it matches the
			// text color.
			ToolTipBackgroundColor = SystemColors.InfoColor; // Info
			ToolTipBorderColor = SystemColors.InfoTextColor; // InfoText

			// Application Header
			ApplicationHeaderBackgroundColor = SystemColors.ActiveCaptionColor; // ActiveCaption
			// The header bar and its resting buttons use the active caption pair. Hovered buttons
			// use highlight text on highlight, and pressed buttons return to the resting fill. The
			// hover and pressed borders switch to active caption text, which sets them apart from
			// the resting border.
			ApplicationHeaderForegroundColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText
			ApplicationHeaderButtonForegroundColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText
			ApplicationHeaderButtonForegroundHoverColor = SystemColors.HighlightTextColor; // HighlightText
			ApplicationHeaderButtonForegroundPressedColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText
			ApplicationHeaderButtonBackgroundColor = SystemColors.ActiveCaptionColor; // ActiveCaption
			ApplicationHeaderButtonBackgroundHoverColor = SystemColors.HighlightColor; // Highlight
			ApplicationHeaderButtonBackgroundPressedColor = SystemColors.ActiveCaptionColor; // ActiveCaption
			ApplicationHeaderButtonBorderColor = SystemColors.ActiveCaptionColor; // ActiveCaption
			ApplicationHeaderButtonBorderHoverColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText
			ApplicationHeaderButtonBorderPressedColor = SystemColors.ActiveCaptionTextColor; // ActiveCaptionText

			// Side Menu
			SideMenuBackgroundColor = SystemColors.ControlColor; // Button
			// Side menu surfaces become the control color with control text. Several states use
			// highlight, with highlight text where there is text: hover on the expand button and
			// the scroll thumb, and any selected header or sub item. Headers that are expanded but
			// not selected keep control text on the control color.
			SideMenuExpandButtonForegroundColor = SystemColors.ControlTextColor; // ButtonText
			SideMenuExpandButtonForegroundHoverColor = SystemColors.HighlightTextColor; // HighlightText
			SideMenuExpandButtonBackgroundColor = SystemColors.ControlColor; // Button
			SideMenuExpandButtonBackgroundHoverColor = SystemColors.HighlightColor; // Highlight
			SideMenuScrollBarThumbColor = SystemColors.ControlTextColor; // ButtonText
			SideMenuScrollBarThumbHoverColor = SystemColors.HighlightColor; // Highlight
			SideMenuHeaderItemForegroundColor = SystemColors.ControlTextColor; // ButtonText
			SideMenuHeaderItemForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			SideMenuHeaderItemForegroundExpandedColor = SystemColors.ControlTextColor; // ButtonText
			SideMenuHeaderItemForegroundSelectedColor = SystemColors.HighlightTextColor; // HighlightText
			SideMenuHeaderItemForegroundSelectedExpandedColor = SystemColors.HighlightTextColor; // HighlightText
			SideMenuHeaderItemBackgroundColor = SystemColors.ControlColor; // Button
			SideMenuHeaderItemBackgroundExpandedColor = SystemColors.ControlColor; // Button
			SideMenuHeaderItemBackgroundSelectedColor = SystemColors.HighlightColor; // Highlight
			SideMenuHeaderItemBackgroundSelectedExpandedColor = SystemColors.HighlightColor; // Highlight
			SideMenuHeaderItemBorderColor = SystemColors.ControlColor; // Button
			SideMenuHeaderItemBorderSelectedColor = SystemColors.HighlightColor; // Highlight
			SideMenuSubItemForegroundColor = SystemColors.ControlTextColor; // ButtonText
			SideMenuSubItemForegroundDisabledColor = SystemColors.GrayTextColor; // GrayText
			SideMenuSubItemForegroundSelectedColor = SystemColors.HighlightTextColor; // HighlightText
			SideMenuSubItemBackgroundColor = SystemColors.ControlColor; // Button
			SideMenuSubItemBackgroundSelectedColor = SystemColors.HighlightColor; // Highlight

			// Settings Tile
			SettingsTileForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Settings tiles keep window text on window in every state. The border is window at
			// rest and window-frame on hover and press, which is the only state change in this
			// mode.
			SettingsTileForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			SettingsTileForegroundPressedColor = SystemColors.WindowTextColor; // WindowText
			SettingsTileBackgroundColor = SystemColors.WindowColor; // Window
			SettingsTileBackgroundHoverColor = SystemColors.WindowColor; // Window
			SettingsTileBackgroundPressedColor = SystemColors.WindowColor; // Window
			SettingsTileBorderColor = SystemColors.WindowColor; // Window
			SettingsTileBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			SettingsTileBorderPressedColor = SystemColors.WindowFrameColor; // WindowFrame

			// Home Tile
			HomeTileForegroundColor = SystemColors.WindowTextColor; // WindowText
			// Home tiles use the same mapping as settings tiles, field for field.
			HomeTileForegroundHoverColor = SystemColors.WindowTextColor; // WindowText
			HomeTileForegroundPressedColor = SystemColors.WindowTextColor; // WindowText
			HomeTileBackgroundColor = SystemColors.WindowColor; // Window
			HomeTileBackgroundHoverColor = SystemColors.WindowColor; // Window
			HomeTileBackgroundPressedColor = SystemColors.WindowColor; // Window
			HomeTileBorderColor = SystemColors.WindowColor; // Window
			HomeTileBorderHoverColor = SystemColors.WindowFrameColor; // WindowFrame
			HomeTileBorderPressedColor = SystemColors.WindowFrameColor; // WindowFrame
		}
	}
}
