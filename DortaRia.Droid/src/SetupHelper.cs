/*
 * Sets up the Android side of an MvvmCross app in three independent steps. It pairs list-selection
 * dialog contracts with Android dialog classes. It registers custom target-binding factories, so
 * layouts can bind extra view properties by name. It fills the value-converter registry with named
 * converters that turn view-model values into color, drawable and view-state values. None of the
 * methods keep state between calls. A binding or converter name used in a layout is found only
 * after its registration here has run.
 */
using Android.Widget;
using Android.Views.InputMethods;
using Android.Views;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using DortaRia.Common.Helper;
using DortaRia.Core;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using DortaRia.Droid.Controls;
using DortaRia.Droid.Converter;
using DortaRia.Droid.Controls.Bindings;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;
using DortaRia.Droid.Controls.DotProgressBar;
using DortaRia.Droid.Dialogs;
using DortaRia.Droid.ViewHelpers.Controls;
using DortaRia.Droid.ViewHelpers.Controls.SignaturePad;

namespace DortaRia.Droid
{
    /// <summary>
    /// Static class with no fields, so the three methods share nothing and can be called in any
    /// order relative to one another. Each takes its registry as a parameter or writes through the
    /// dialog registration calls.
    /// </summary>
    public static class SetupHelper
    {
        /// <summary>
        /// Each line closes a generic dialog contract over one item type. A request for the Receipt
        /// contract and one for the Firma contract are different closed types and resolve to
        /// different Android dialog classes.
        /// </summary>
        public static void AddListSelectionDialogs()
        {
            // Registrations for all dialogs inheriting from IListSelectionDialog
            UI.Register<IListSelectionDialog<Receipt>, ReceiptSelectionDialog>();
            UI.Register<IListSelectionDialog<CardPaymentType>, CardSelectionDialog>();
            UI.Register<IListSelectionDialog<Firma>, CompanySelectionDialog>();
            UI.Register<IListSelectionDialog<GenericNaviPoint>, NaviPointSelectionDialog>();
            // The item type is a nullable int, which is a different closed type from the contract
            // over plain int. A lookup must use int? exactly to match this registration.
            UI.Register<IListSelectionDialog<int?>, NumberSelectionDialog>();
            UI.Register<IListSelectionDialog<RegisterInventoryConfig>, RegisterInventoryConfigDialog>();
            UI.Register<IListSelectionDialog<SimpleListItem>, SimpleListSelectionDialog>();
            // This line uses the multi-column contract rather than the single-column one. A
            // request for IListSelectionDialog<UllageChartProfile> does not match this
            // registration.
            UI.Register<IMultiColumnListSelectionDialog<UllageChartProfile>, StrappingChartDialog>();
        }

        /// <summary>
        /// Each factory pairs a target view type and a binding property name with a lambda that
        /// builds a binding object around the concrete view. The lambda runs whenever a layout
        /// binds that name, so every bound view instance gets its own binding object. Names are
        /// keyed together with the view type, which lets "Max", "MaxValue", "WantedValue",
        /// "ActualValue" and "IconConfig" be registered for more than one type without colliding.
        /// </summary>
        public static void AddSpecialBindings(IMvxTargetBindingFactoryRegistry registry)
        {
            // These View-typed entries (background, weight, minimum width, focus, input restart)
            // are registered on the base View type. Any view subclass in a layout can use these
            // names.
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("BackgroundDrawable", view => new BackgroundDrawableBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("BackgroundShapeColor", view => new BackgroundShapeColorBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Weight", view => new WeightBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("MinWidth", view => new MinWidthBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("HasFocus", view => new ViewHasFocusBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("RestartInput", view => new RestartInputBinding(view)));
            // TextStyle and FontFamily are registered on TextView. Android's EditText and Button
            // derive from TextView, so they can bind these names too.
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextStyle", view => new TextViewTextStyleBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("InputType", t => new EditTextInputTypeBinding(t)));
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("ImeOptions", t => new EditTextInputMethodTypeBinding(t)));
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("TextColorStateListId", t => new EditTextTextColorStateListIdBinding(t)));
            // ImeActionDone and ImeActionNext share one binding class and differ only in the
            // ImeAction value handed to its constructor. A change to EditTextImeActionBinding
            // affects both names.
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("ImeActionDone", t => new EditTextImeActionBinding(t, ImeAction.Done)));
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("ImeActionNext", t => new EditTextImeActionBinding(t, ImeAction.Next)));
            registry.RegisterFactory(new MvxCustomBindingFactory<EditText>("InputFocused", t => new EditTextInputFocusedBinding(t)));
            // "Max" for ProgressBar and "Max" for DotProgressBar further down are separate
            // factories with separate binding classes, keyed by their different target types.
            registry.RegisterFactory(new MvxCustomBindingFactory<ProgressBar>("Max", progressBar => new MaxProgressBarBinding(progressBar)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("FontFamily", t => new FontFamilyBinding(t)));
            // TourStatus and ProductStatus each get the same trio of names, MaxValue, WantedValue
            // and ActualValue, each backed by its own binding class. ProductStatus also has
            // NumberOfBarsValue.
            registry.RegisterFactory(new MvxCustomBindingFactory<TourStatus>("MaxValue", tourStatus => new MaxTourStatusBinding(tourStatus)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TourStatus>("WantedValue", tourStatus => new WantedTourStatusBinding(tourStatus)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TourStatus>("ActualValue", tourStatus => new ActualTourStatusBinding(tourStatus)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ProductStatus>("MaxValue", productStatus => new MaxProductStatusBinding(productStatus)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ProductStatus>("WantedValue", productStatus => new WantedProductStatusBinding(productStatus)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ProductStatus>("ActualValue", productStatus => new ActualProductStatusBinding(productStatus)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ProductStatus>("NumberOfBarsValue", productStatus => new NumberofBarsProductStatusBinding(productStatus)));
            // The binding class is nested inside the control. Only views of type
            // CancelableEditText pick up this "Text" factory.
            registry.RegisterFactory(new MvxCustomBindingFactory<CancelableEditText>("Text", a => new CancelableEditText.TextBinding(a)));
            registry.RegisterFactory(new MvxCustomBindingFactory<TourPositionIcon>("IconConfig", a => new TourPositionIcon.ConfigBinding(a)));
            // The lambda passes a ReceiptCustomerIcon to TourPositionIcon.ConfigBinding's
            // constructor. This compiles only while ReceiptCustomerIcon is convertible to that
            // constructor's parameter type, so changing either class's type relationship breaks
            // this line.
            registry.RegisterFactory(new MvxCustomBindingFactory<ReceiptCustomerIcon>("IconConfig", a => new TourPositionIcon.ConfigBinding(a)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ReceiptCustomerIcon>("BlockedIconVisible", a => new ReceiptCustomerIcon.BlockedIconBinding(a)));
            registry.RegisterFactory(new MvxCustomBindingFactory<DotProgressBar>("Max", dotprogressbar => new DotProgressBarMaxBinding(dotprogressbar)));
            registry.RegisterFactory(new MvxCustomBindingFactory<DotProgressBar>("Value", dotprogressbar => new DotProgressBarValueBinding(dotprogressbar)));
            // CompartmentInfoView gets twelve named bindings, from CompartmentTruck through
            // BlendPartProductIds. Each routes one view-model property into the view through its
            // own binding class.
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("CompartmentTruck", compartmentview => new CompartmentTruckBinding(compartmentview)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("CompartmentTrailers", compartmentview => new CompartmentTrailersBinding(compartmentview)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("CompartmentAdjustments", compartmentview => new CompartmentAdjustmentBinding(compartmentview)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("SelectedItem", compartmentview => new CompartmentSelectedItemBinding(compartmentview)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("SelectionMode", compartmentInfoView => new CompartmentSelectionModeBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("SelectedProduct", compartmentInfoView => new CompartmentSelectedProductBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("SelectedProductCompensation", compartmentInfoView => new CompartmentSelectedProductCompensationBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("SelectedAdjustment", compartmentInfoView => new CompartmentSelectedAdjustmentBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("PlannedAdjustment", compartmentInfoView => new CompartmentPlannedAdjustmentBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("SourceCompartment", compartmentInfoView => new CompartmentTransferSourceBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("DestinationCompartment", compartmentInfoView => new CompartmentTransferDestinationBinding(compartmentInfoView)));
            registry.RegisterFactory(new MvxCustomBindingFactory<CompartmentInfoView>("BlendPartProductIds", compartmentInfoView => new BlendPartProductIdsBinding(compartmentInfoView)));
            // The target type is the SignaturePadView type nested in SignaturePad, so "Points"
            // binds only on that view.
            registry.RegisterFactory(new MvxCustomBindingFactory<SignaturePad.SignaturePadView>("Points", (view) => new SignaturePadViewPointsBinding(view)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("SKBitmap", view => new SKBitmapBinding(view)));
        }

        /// <summary>
        /// Each call stores one converter instance under a name that binding expressions refer to.
        /// AddOrOverwrite replaces any converter already stored under that name, so whichever
        /// registration for a name runs last wins. A single instance serves every binding that uses
        /// its name. Resource ids are read when this method runs and are stored as constructor
        /// arguments.
        /// </summary>
        public static void AddSpecialConverters(IMvxValueConverterRegistry registry)
        {
            // The Title and Info names use the same converter class with three color ids each.
            // Title passes subjecttxt in the first two positions and infotxt1 third. Info passes
            // infotxt1 twice and tourfinishedtxt third. The two names differ only in these ids.
            registry.AddOrOverwrite("TourStateToColor_Title",
                new TourStateToColorValueConverter(
                    Resource.Color.subjecttxt,
                    Resource.Color.subjecttxt,
                    Resource.Color.infotxt1));

            registry.AddOrOverwrite("TourStateToColor_Info",
                new TourStateToColorValueConverter(
                    Resource.Color.infotxt1,
                    Resource.Color.infotxt1,
                    Resource.Color.tourfinishedtxt));

            // No resource ids are passed here, so this converter's output is decided entirely
            // inside its own class.
            registry.AddOrOverwrite("TourStateToColor_IconNumber",
                new TourStateToColorValueSecondConverter());

            // Three color ids again, here with infotxt1 repeated in the second and third
            // positions.
            registry.AddOrOverwrite("OrderStateToColor",
                new OrderStateToColorValueConverter(
                    Resource.Color.subjecttxt,
                    Resource.Color.infotxt1,
                    Resource.Color.infotxt1));

            // Three voucher status drawables are passed in a fixed order. Swapping them changes
            // which icon each state gets.
            registry.AddOrOverwrite("SettingsStateToIcon_Voucher",
                new SettingsVouchertStateToIconValueConverter(
                    Resource.Drawable.voucher_status_v,
                    Resource.Drawable.voucher_status_w,
                    Resource.Drawable.voucher_status_x));

            // This converter is given a single color id, unlike the three-id state converters
            // above.
            registry.AddOrOverwrite("SignatureStateToColor_TextColor",
                new SignatureStateToColorValueConverter(Resource.Color.tourqueued));
            // The same three border drawables reappear at EditableDataField_Background, but there
            // they go to a different converter class and in a different order.
            registry.AddOrOverwrite("UnlockDialog_BorderDrawable",
                new UnlockDialogBorderDrawableValueConverter(
                    Resource.Drawable.EditTextBorder,
                    Resource.Drawable.EditTextRedBorder,
                    Resource.Drawable.EditTextGreenBorder));
            // This converter is built without arguments, as are SettingsSelectionThemeColor,
            // SignatureDrawablesThemeColorConverter, BackgroundShapeColorThemeColor and
            // SafetyCheckBackgroundThemeColor below. Their outputs come from their own classes,
            // not from ids passed here.
            registry.AddOrOverwrite("GetSingleThemeColorDrawable", new GetSingleThemeColorDrawableConverter());



            // The triple-state color converter takes three color ids in order: green, black,
            // checkred.
            registry.AddOrOverwrite("TripDelay_TextColor",
                new TripleStateToColorValueConverter(
                    Resource.Color.green, Resource.Color.black, Resource.Color.checkred));

            // Three drawables are passed for the message state icon, in the order full dark grey
            // circle, stroked mid grey circle, rounded square.
            registry.AddOrOverwrite("MessageState_Icon",
                new MessageStateToIconDrawableConverter(
                    Resource.Drawable.circle_full_darkgrey,
                    Resource.Drawable.circle_stroke_middlegrey,
                    Resource.Drawable.IconRoundedSquare));

            // Both triple-state families here are given drawable ids. This name uses
            // TripleStateToDrawableValueConverter and the next uses
            // TripleStateToResourceValueConverter, so the converter class, not the kind of id, is
            // what differs.
            registry.AddOrOverwrite("RegisterSelection_CheckboxBackgroundDrawable",
                new TripleStateToDrawableValueConverter(
                    Resource.Drawable.Box_border_selected,
                    Resource.Drawable.Box_border_enabled,
                    Resource.Drawable.Box_border_not_enabled));

            registry.AddOrOverwrite("RegisterSelection_AutoModeCheckboxResource",
                new TripleStateToResourceValueConverter(
                    Resource.Drawable.checked_editable,
                    Resource.Drawable.checked_transparent,
                    Resource.Drawable.checked_not_editable));

            // Each BoolToDrawableValueConverter takes two ids, and their position is what
            // separates the names. Here EditTextGreenBorder comes first and EditTextBorder second.
            // For StockReconciliation EditTextRedBorder is first and EditTextGreenBorder second.
            registry.AddOrOverwrite("BoolToDrawable_EditTextBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.EditTextGreenBorder, Resource.Drawable.EditTextBorder));

            registry.AddOrOverwrite("BoolToDrawable_StockReconciliationEditTextBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.EditTextRedBorder, Resource.Drawable.EditTextGreenBorder));

            registry.AddOrOverwrite("BoolToDrawable_FilterFieldBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.IconGreenBorder, Resource.Drawable.EditTextBlackBorder));

            registry.AddOrOverwrite("BoolToDrawable_ButtonBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.box_green_button_selector, Resource.Drawable.box_button_selector));

            registry.AddOrOverwrite("BoolToDrawable_SettingsSettingsHorizontalIcon",
                new BoolToDrawableValueConverter(Resource.Drawable.settings_horizontal, Resource.Drawable.settings_selected_horizontal));

            registry.AddOrOverwrite("BoolToDrawable_SettingsInfoCircle",
                new BoolToDrawableValueConverter(Resource.Drawable.info_settings_circle_selected, Resource.Drawable.info_settings_circle_notselected));

            registry.AddOrOverwrite("BoolToDrawable_SettingsInfoArrowIcon",
                new BoolToDrawableValueConverter(Resource.Drawable.green_arrow_down, Resource.Drawable.green_arrow_up));

            registry.AddOrOverwrite("BoolToDrawable_DialogListSelectionListSelector",
                new BoolToDrawableValueConverter(Resource.Drawable.selectedlist_item, Resource.Drawable.selectedlist_item_notselected));

            // -1 is passed as the second argument instead of a resource id, as it also is for
            // ProductDetailProductNameBackground. The converter gets the value unchanged and
            // decides how to treat it.
            registry.AddOrOverwrite("BoolToDrawable_SafetyCheckLoginEditable",
                new BoolToDrawableValueConverter(Resource.Drawable.edittextline_white, -1));

            registry.AddOrOverwrite("BoolToDrawable_ReceiptManagementIsPrinted",
                new BoolToDrawableValueConverter(Resource.Drawable.printed, Resource.Drawable.never_printed));

            // Box_border_enabled is the first argument for the square checkbox but the second for
            // the trailer checkbox below. The two names pair the same drawable with opposite
            // inputs.
            registry.AddOrOverwrite("BoolToDrawable_SquareCheckBoxBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.Box_border_enabled, Resource.Drawable.Box_border_not_enabled));
            
            registry.AddOrOverwrite("BoolToDrawable_TrailerCheckBoxBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.Box_border_selected, Resource.Drawable.Box_border_enabled));

            registry.AddOrOverwrite("BoolToDrawable_TourPositionFlagBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.tourPositionFlagBackground, Resource.Drawable.tourPositionFlagBackground_disabled));

            registry.AddOrOverwrite("BoolToDrawable_CashBalanceIconBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.circle_full_red, Resource.Drawable.circle_full_green));
            
            // The Left and Right yes/no names each pair a filled-background drawable with a
            // border-only drawable for their own side. Both pairs are in the same order.
            registry.AddOrOverwrite("BoolToDrawable_YesNoLeft",
                new BoolToDrawableValueConverter(Resource.Drawable.yesNoGreenBackgroundLeft, Resource.Drawable.yesNoGreenBorderLeft));

            registry.AddOrOverwrite("BoolToDrawable_YesNoRight",
                new BoolToDrawableValueConverter(Resource.Drawable.yesNoGreenBackgroundRight, Resource.Drawable.yesNoGreenBorderRight));

            registry.AddOrOverwrite("BoolToDrawable_ProductSpinnerBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.EditTextGreenBorder, Resource.Drawable.EditTextGreyBorder));

            registry.AddOrOverwrite("BoolToDrawable_ProductDetailProductNameBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.EditTextGreenBorder, -1));

            registry.AddOrOverwrite("BoolToDrawable_CustomerTimeLogButtonBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.button_stop, Resource.Drawable.tour_start));

            registry.AddOrOverwrite("BoolToDrawable_CustomerTimerFieldBackground",
                new BoolToDrawableValueConverter(Resource.Drawable.EditTextGreenBorder, Resource.Drawable.EditTextBlackBorder));

            registry.AddOrOverwrite("BoolToDrawable_LoginUsernameField",
                new BoolToDrawableValueConverter(Resource.Drawable.login_username_dropdown_left, Resource.Drawable.edittext_shape_rounded_rectangle));

            // BoolToColorValueConverter takes two ids. The name prefix does not reliably show the
            // class behind it. For example, BoolToColor_BlackWhite uses BoolToColorValueConverter,
            // while BoolToColor_UpBarButton uses BoolToDrawableValueConverter. Check the
            // constructor call rather than the name.
            registry.AddOrOverwrite("BoolToMvxColor_CustomerTimerFieldTextColor",
                new BoolToColorValueConverter(Resource.Color.edittext_green_border, Resource.Color.subjecttxt));

            registry.AddOrOverwrite("BoolToMvxColor_BlackGrey",
                new BoolToColorValueConverter(Resource.Color.subjecttxt, Resource.Color.infotxt1));

            registry.AddOrOverwrite("BoolToMvxColor_MeasuringSystemReceiveTextColor",
                new BoolToColorValueConverter(Resource.Color.lightlightgrey, Resource.Color.subjecttxt));

            registry.AddOrOverwrite("BoolToMvxColor_TabViewSelectionColor",
                new BoolToColorValueConverter(Resource.Color.tab_selected, Resource.Color.tab_unselected));

            registry.AddOrOverwrite("BoolToDrawable_TabViewSelectionDrawable",
                new BoolToDrawableValueConverter(Resource.Color.tab_selected, Resource.Color.tab_unselected));

            registry.AddOrOverwrite("BoolToMvxColor_RegisterInventoryConfigTextColor",
                new BoolToColorValueConverter(Resource.Color.subjecttxt, Resource.Color.lightlightgrey));

            registry.AddOrOverwrite("BoolToColor_UpBarButton",
                new BoolToDrawableValueConverter(Resource.Color.upbuttonalert, Resource.Color.upbutton));

            registry.AddOrOverwrite("BoolToColor_Warning",
                new BoolToDrawableValueConverter(Resource.Color.checkred, Resource.Color.green));

            registry.AddOrOverwrite("BoolToColor_ItemSelection",
                new BoolToDrawableValueConverter(Resource.Color.checkred, Resource.Color.themebg));

            registry.AddOrOverwrite("BoolToMvxColor_SettingsSelectionTabColor",
                new BoolToColorValueConverter(Resource.Color.settingsmaingrey, Resource.Color.lightlightgrey));

            registry.AddOrOverwrite("BoolToColor_SettingsSelectionColor",
                new BoolToDrawableValueConverter(Resource.Color.settingsmaingrey, Resource.Color.lightlightgrey));

            // Despite its BoolToColor_ prefix, this name is backed by the argument-less
            // SettingsSelectionThemeColor.
            registry.AddOrOverwrite("BoolToColor_MessagesSelectionColor",
                new SettingsSelectionThemeColor());

            registry.AddOrOverwrite("BoolToColor_SignatureLineColorThemed",
                new SignatureDrawablesThemeColorConverter());

            registry.AddOrOverwrite("BoolToMvxColor_DialogListSelectionEnabledItem",
                new BoolToColorValueConverter(Resource.Color.subjecttxt, Resource.Color.settingslightgrey));

            registry.AddOrOverwrite("BoolToMvxColor_StockReconciliationText",
                new BoolToColorValueConverter(Resource.Color.edittext_red_border, Resource.Color.edittext_green_border));

            registry.AddOrOverwrite("BackgroundShapeColorThemeColor",
                new BackgroundShapeColorThemeColor());

            registry.AddOrOverwrite("SafetyCheckBackgroundThemeColor",
                new SafetyCheckBackgroundThemeColor());

            registry.AddOrOverwrite("BoolToMvxColor_SafetyCheckLoginEditable",
                new BoolToColorValueConverter(Resource.Color.white, Resource.Color.safetyCheck_noneditable));

            registry.AddOrOverwrite("BoolToColor_BlackWhite",
                new BoolToColorValueConverter(Resource.Color.subjecttxt, Resource.Color.titletxt));

            registry.AddOrOverwrite("BoolToColor_GreenWhite",
                new BoolToColorValueConverter(Resource.Color.green, Resource.Color.white));

            registry.AddOrOverwrite("BoolToColor_WhiteGrey",
                new BoolToColorValueConverter(Resource.Color.white, Resource.Color.subjecttxt));

            registry.AddOrOverwrite("BoolToColor_LogoutEditableColor",
                new BoolToColorValueConverter(Resource.Drawable.EditTextTextColorChange, Resource.Color.subjecttxt));

            registry.AddOrOverwrite("BoolToColor_MissingRegisterDataWarning",
                new BoolToColorValueConverter(Resource.Color.red_spinner_background, Resource.Color.themebg));

            registry.AddOrOverwrite("BoolToColor_ProductIconHighlight",
                new BoolToColorValueConverter(Resource.Color.green, Resource.Color.iconbox));

            registry.AddOrOverwrite("BoolToColor_ProductDetailProductNameColor",
                new BoolToColorValueConverter(Resource.Color.green, Resource.Color.infotxt2));

            registry.AddOrOverwrite("BoolToColor_MenuItemTextColor",
                new BoolToColorValueConverter(Resource.Color.white, Resource.Color.edittext_border1));

            registry.AddOrOverwrite("BoolToColor_RedWhite",
                new BoolToColorValueConverter(Resource.Color.checkred, Resource.Color.subjecttxt));


            // Each status icon has a list name and a separate _UpBar name with its own drawable
            // pair. Changing an icon in one place does not change the other.
            registry.AddOrOverwrite("BoolToResource_GpsOn",
                new BoolToResourceValueConverter(Resource.Drawable.tourlist_gps_on, Resource.Drawable.tourlist_gps_off));

            registry.AddOrOverwrite("BoolToResource_GpsOn_UpBar",
                new BoolToResourceValueConverter(Resource.Drawable.tourlist_gps_on_upbar, Resource.Drawable.tourlist_gps_off_upbar));

            registry.AddOrOverwrite("BoolToResource_ConnectedToServer",
                new BoolToResourceValueConverter(Resource.Drawable.tourlist_ftp_on, Resource.Drawable.tourlist_ftp_off));

            registry.AddOrOverwrite("BoolToResource_ConnectedToServer_UpBar",
                new BoolToResourceValueConverter(
                    Resource.Drawable.tourlist_ftp_on_upbar,
                    Resource.Drawable.tourlist_ftp_off_upbar));

            registry.AddOrOverwrite("BoolToResource_NewMsg",
                new BoolToResourceValueConverter(
                    Resource.Drawable.tourlist_message_yes,
                    Resource.Drawable.tourlist_message_no));

            registry.AddOrOverwrite("BoolToResource_NewMsg_UpBar",
                new BoolToResourceValueConverter(Resource.Drawable.tourlist_message_yes_upbar, Resource.Drawable.tourlist_message_no_upbar));

            registry.AddOrOverwrite("BoolToResource_ProductIcon", new BoolToResourceValueConverter(Resource.Drawable.inventory_drop, Resource.Drawable.inventory_boxes));

            registry.AddOrOverwrite("BoolToResource_CheckedEditable", new BoolToResourceValueConverter(Resource.Drawable.checked_editable, Resource.Drawable.checked_not_editable));

            registry.AddOrOverwrite("BoolToResource_CheckedUnchecked", new BoolToResourceValueConverter(Resource.Drawable.checked_editable, Resource.Drawable.checked_transparent));

            registry.AddOrOverwrite("BoolToResource_AddProductIcon", new BoolToResourceValueConverter(Resource.Drawable.orderproductsearch_selected, Resource.Drawable.orderproductsearch_add_product));

            registry.AddOrOverwrite("BoolToResource_StartProductIcon", new BoolToResourceValueConverter(Resource.Drawable.tour_start, Resource.Drawable.tour_done));

            registry.AddOrOverwrite("BoolToResource_Printer", new BoolToResourceValueConverter(Resource.Drawable.printsale_print_status_yes, Resource.Drawable.printsale_print_status_no));

            registry.AddOrOverwrite("BoolToResource_SettingsSettingsVerticalIcon",
                new BoolToResourceValueConverter(
                    Resource.Drawable.settings_selected_vertical,
                    Resource.Drawable.settings_vertical));

            registry.AddOrOverwrite("BoolToResource_SettingsSettingsHorizontalIcon",
                new BoolToResourceValueConverter(
                    Resource.Drawable.settings_selected_horizontal,
                    Resource.Drawable.settings_horizontal));

            registry.AddOrOverwrite("BoolToResource_NewProductIcon", new BoolToResourceValueConverter(Resource.Drawable.question_mark_icon, Resource.Drawable.tourlist_plus));

            registry.AddOrOverwrite("BoolToResource_BlackUpDownArrow", new BoolToResourceValueConverter(Resource.Drawable.black_arrow_up, Resource.Drawable.black_arrow_down));

            registry.AddOrOverwrite("BoolToResource_MeasuringItemIconNew", new BoolToResourceValueConverter(Resource.Drawable.plus_green, Resource.Drawable.check_grey));

            registry.AddOrOverwrite("BoolToResource_RegisterSelection_Connected", new BoolToResourceValueConverter(Resource.Drawable.register_connected, Resource.Drawable.register_not_connected));

            registry.AddOrOverwrite("BoolToResource_RegisterSelection_Checked", new BoolToResourceValueConverter(Resource.Drawable.check_box_mark, Resource.Drawable.checked_transparent));

            registry.AddOrOverwrite("BoolToResource_RegisterSelection_AutoSend_Checked",
                new BoolToResourceValueConverter(Resource.Drawable.checked_editable, Resource.Drawable.checked_transparent));

            registry.AddOrOverwrite("BoolToResource_Up_Down_Arrow", new BoolToResourceValueConverter(Resource.Drawable.up_arrow, Resource.Drawable.down_arrow));

            registry.AddOrOverwrite("BoolToResource_AddEquipmentIcon", new BoolToResourceValueConverter(Resource.Drawable.orderproductsearch_selected, Resource.Drawable.orderproductsearch_add_product));

            // Unlike the other entries of this class, four drawable ids are passed here. The
            // meaning of the extra two is set inside BoolToResourceValueConverter.
            registry.AddOrOverwrite("BoolToResource_EditTextTextColor",
                new BoolToResourceValueConverter(Resource.Drawable.EditTextTextColorChangeRed, Resource.Drawable.EditTextTextColorChange, Resource.Drawable.EditTextTextColorGreen,
                    Resource.Drawable.EditTextTextColorRed));

            // The full-load and empty-load names pass the same two drawables in swapped order. For
            // the same input they produce opposite backgrounds.
            registry.AddOrOverwrite("Drawable_TagTransOrderTypeFullLoadInOut",
                new BoolToDrawableValueConverter(Resource.Drawable.orderproductbackground_darkgray, Resource.Drawable.orderproductbackground));

            registry.AddOrOverwrite("Drawable_TagTransOrderTypeEmptyLoadInOut",
                new BoolToDrawableValueConverter(Resource.Drawable.orderproductbackground, Resource.Drawable.orderproductbackground_darkgray));

            // Keys are the EArrowDisplay members cast to int, so the converter looks up an int
            // key. Several keys share one drawable, for example ArrowRight_green appears twice. If
            // two members ever had the same numeric value, the collection initializer's Add would
            // throw when this method runs.
            registry.AddOrOverwrite("Drawable_TagTransArrowDisplay",
                new DictionaryIntToDrawableConverter(new System.Collections.Generic.Dictionary<int, int>
                {
                    {(int)EArrowDisplay.LeftStockUpGreen, Resource.Drawable.ArrowLeft_green},
                    {(int)EArrowDisplay.RightStockDownRed, Resource.Drawable.ArrowRight_red},
                    {(int)EArrowDisplay.LeftStockDownRed, Resource.Drawable.ArrowLeft_red},
                    {(int)EArrowDisplay.RightStockUpGreen, Resource.Drawable.ArrowRight_green},
                    {(int)EArrowDisplay.GreenDown, Resource.Drawable.ArrowRight_green},
                    {(int)EArrowDisplay.RedDown, Resource.Drawable.ArrowLeft_red},
                    {(int)EArrowDisplay.RedUp, Resource.Drawable.ArrowRight_red},
                    {(int)EArrowDisplay.GreenUp, Resource.Drawable.ArrowLeft_green},
                }));

            // The enum translation converter takes no arguments.
            registry.AddOrOverwrite("EnumTranslation", new EnumTranslationConverter());

            registry.AddOrOverwrite("Drawable_Orderproductbackground",
                new BoolToDrawableValueConverter(Resource.Drawable.orderproductbackground, Resource.Drawable.orderproductbackground));

            // CompartmentQuantityWithUnit is built with no arguments, so its formatting lives
            // inside CompartmentQuantityValueConverter.
            registry.AddOrOverwrite("CompartmentQuantityWithUnit", new CompartmentQuantityValueConverter());

            // The three border drawables are passed in the order red, green, plain, to the
            // triple-state drawable converter.
            registry.AddOrOverwrite("EditableDataField_Background",
                new TripleStateToDrawableValueConverter(Resource.Drawable.EditTextRedBorder, Resource.Drawable.EditTextGreenBorder, Resource.Drawable.EditTextBorder));

            // This converter takes ViewStates values instead of resource ids. Android's Invisible
            // hides the view but keeps its layout space, unlike Gone.
            registry.AddOrOverwrite("BoolToViewStates_ProgressBarVisibility", new BoolToViewStateConverter(ViewStates.Visible, ViewStates.Invisible));
        }
    }
}
