using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Core;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewModels;
using DortaRia.Core.ViewModels.Dialogs;
using DortaRia.Core.Work;
using DortaRia.Droid.Sqlite;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Shared;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xunit;

namespace DortaRia.Tests.CoreViewModels;

/// <summary>
/// The screens' view models doing their jobs on a database the test makes: the app's tables, this
/// device, a driver, a customer with a tour order for one product. Navigation goes to a presenter
/// that only records what was shown and closed.
/// </summary>
[Collection("PPCC")]
public sealed class CoreViewModelTests : IDisposable
{
    /// <summary>
    /// Seeded into tDevice and every device-scoped row.
    /// </summary>
    private const int DeviceId = 7;
    /// <summary>
    /// Set as the active driver in the constructor. A stored message's fahrerID reads back as "11".
    /// </summary>
    private const int DriverId = 11;
    /// <summary>
    /// Id of the only customer, "Farm". The order, the unload points and the payment receipt refer
    /// to it.
    /// </summary>
    private const int CustomerId = 21;
    /// <summary>
    /// Product 1 is the only seeded product. A tank detail for product 2 finds no order line.
    /// </summary>
    private const int ProductId = 1;
    /// <summary>
    /// A new folder for each test instance, removed in Dispose.
    /// </summary>
    private readonly string mFolder = Directory.CreateTempSubdirectory("coreviewmodels").FullName;
    private readonly PpccServiceCore mService;
    /// <summary>
    /// Created with the instance and registered as the view presenter, so its lists hold only this
    /// test's shows and closes.
    /// </summary>
    private readonly Presenter mPresenter = new();
    /// <summary>
    /// Created only after the database exists at the service's DBPath.
    /// </summary>
    private readonly WorkContext mContext;

    private sealed class StatusBar : IStatusBarNotify
    {
        public void SetStatusText(string text)
        {
        }
    }

    /// <summary>The platform makes thumbnails of photos; no photo is taken here.</summary>
    private sealed class Thumbnails : DortaRia.Core.Utils.Images.IImageThumbnailCreator
    {
        /// <summary>
        /// Always reports that no thumbnail was made.
        /// </summary>
        public bool CreateThumbnail(string pictureFilePath) => false;
    }

    /// <summary>The platform evaluates an assessment's conditions; the forms here have none.</summary>
    private sealed class NoScript : DortaRia.Core.ViewContracts.Utils.IJavaScriptEvaluator
    {
        /// <summary>
        /// Never calls resultCallback, so no condition result ever comes back.
        /// </summary>
        public void Evaluate(string javaScript, Action<bool> resultCallback)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Records view models instead of showing them; every show and close reports success.
    /// </summary>
    private sealed class Presenter : MvxViewPresenter
    {
        public List<IMvxViewModel> Shown { get; } = new();
        public List<IMvxViewModel> Closed { get; } = new();

        public override Task<bool> Show(MvxViewModelRequest request)
        {
            // The cast holds only for requests that carry a view model instance; any other request
            // type throws InvalidCastException here.
            Shown.Add(((MvxViewModelInstanceRequest)request).ViewModelInstance);
            return Task.FromResult(true);
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            Closed.Add(viewModel);
            return Task.FromResult(true);
        }
    }

    public CoreViewModelTests()
    {
        // A fresh container per test drops the previous test's registrations, among them its work
        // context.
        Mvx.IoCProvider = new MvxIoCContainer();
        UI.Register<IDbConnectionFactory, SqliteConnectionFactory>();
        UI.Register<IDbParameterFactory>(new SqliteParameterFactory());
        UI.Register<IDbMaintenance, SqliteMaintenance>();
        UI.Register<IStatusBarNotify>(new StatusBar());
        UI.Register<DortaRia.Core.Utils.Images.IImageThumbnailCreator>(new Thumbnails());
        UI.Register<IMvxViewPresenter>(mPresenter);
        // View models that navigate or close go through this service. Closed on the presenter
        // shows when they have closed themselves.
        UI.Register<IMvxNavigationService>(new MvxNavigationService(new MvxViewModelLoader(new ViewModelLocator())));

        mService = new PpccServiceCore(Path.Combine(mFolder, "data"), Path.Combine(mFolder, "server"), Path.Combine(mFolder, "printer"));
        mService.Start();
        // The path is read only after Start, and the file is made before the WorkContext below
        // exists.
        CreateDatabase(new PPCCManager().Settings!.DBPath);

        mContext = new WorkContext();
        UI.Register<IWorkContext>(mContext);
        // As the splash screen does at start.
        UI.Register(new ViewableAppStates());
        // Active driver for the view models.
        FvRegistry.Resolve<ActiveDataInfo>().FahrerID = DriverId;
    }

    public void Dispose()
    {
        // The database is closed and its PPCC manager stopped before the service, then the folder
        // is removed.
        mContext.DB.Dispose();
        mContext.DB.PPCCManage?.Stop();
        mService.Stop();
        try { Directory.Delete(mFolder, true); } catch (IOException) { } // the PPCC stand-in may still be writing its logs
    }

    private static void CreateDatabase(string dbPath)
    {
        // Same steps as the data-layer tests: the folder, the empty file, then the app's tables.
        Directory.CreateDirectory(Path.GetDirectoryName(dbPath)!);
        DbMaintenance.CreateDatabase(dbPath, null);
        using var conn = DbConnectionFactory.Create(dbPath, null);
        DBManager.CreateMissingTables(conn);
        // verkStart 100 and sessStart 5 are the device's starting sale and session numbers.
        Insert(conn, DBTables.tDevice, (tDevice.id, DeviceId), (tDevice.gebietID, 1), (tDevice.firmenID, 1), (tDevice.kfzID, 3),
            (tDevice.verkStart, 100), (tDevice.sessStart, 5));
        Insert(conn, DBTables.tKFZ, (tKFZ.id, 3), (tKFZ.kennz, "W-123"), (tKFZ.kfzNr, "T3"));
        Insert(conn, DBTables.tFirma, (tFirma.id, 1), (tFirma.name, "Oil Company"), (tFirma.kurzbez, "OC"));
        // The device's sale receipt range is 1000–1999, starting at 1000, and the second range is
        // zero. The payment receipt test compares with the number the view model reports rather
        // than a fixed value.
        Insert(conn, DBTables.tBelegbereich, (tBelegbereich.deviceID, DeviceId), (tBelegbereich.firmenID, 1), (tBelegbereich.typ, (int)BereichsTyp.verkauf),
            (tBelegbereich.beleg1von, 1000), (tBelegbereich.beleg1bis, 1999), (tBelegbereich.beleg2von, 0), (tBelegbereich.beleg2bis, 0),
            (tBelegbereich.belegStart, 1000), (tBelegbereich.activeBeleg, 0));
        Insert(conn, DBTables.tFahrer, (tFahrer.id, DriverId), (tFahrer.nummer, "11"), (tFahrer.name, "Driver"));
        // useMwst is set for the customer; the expected sale sum of 600 is without tax.
        Insert(conn, DBTables.tKunde, (tKunde.id, CustomerId), (tKunde.pos, 0), (tKunde.Nr, "K21"), (tKunde.firmenID, 1),
            (tKunde.Name1, "Farm"), (tKunde.adr, "Road 1"), (tKunde.plz, 1010), (tKunde.ort, "Town"), (tKunde.useMwst, true));
        // Priced 1.5 per 1 litre with 20 tax; the sale test's 400 l gives 600.
        Insert(conn, DBTables.tArtikel, (tArtikel.id, ProductId), (tArtikel.artNr, "D1"), (tArtikel.firmenID, 1), (tArtikel.kurzBez, "Diesel"),
            (tArtikel.bez, "Diesel"), (tArtikel.liquid, true), (tArtikel.preis, 1.5), (tArtikel.MwSt, 20.0), (tArtikel.proMenge, 1),
            (tArtikel.MengenEinheit, "l"));
        // The tour is dated today and open, with order 1 (O-1) for the customer.
        Insert(conn, DBTables.tTour, (tTour.deviceID, DeviceId), (tTour.id, 50), (tTour.nr, "T-50"), (tTour.firmenID, 1),
            (tTour.tourDate, DateTime.Today), (tTour.state, (byte)TourState.Open));
        Insert(conn, DBTables.tBestellung, (tBestellung.deviceID, DeviceId), (tBestellung.tourID, 50), (tBestellung.id, 1),
            (tBestellung.bestellnr, "O-1"), (tBestellung.firmenID, 1), (tBestellung.kundenID, CustomerId), (tBestellung.kundenPos, 0),
            (tBestellung.state, (byte)TourState.Open));
        // One tour build with one part that points at order 1 through extID.
        Insert(conn, DBTables.tTourAufbau, (tTourAufbau.deviceID, DeviceId), (tTourAufbau.tourID, 50), (tTourAufbau.id, 1), (tTourAufbau.sortierung, 1));
        Insert(conn, DBTables.tTourAufbauPart, (tTourAufbauPart.deviceID, DeviceId), (tTourAufbauPart.tourID, 50), (tTourAufbauPart.aufbauID, 1),
            (tTourAufbauPart.pos, 1), (tTourAufbauPart.typ, (byte)TourAufbauPartTyp.Bestellung), (tTourAufbauPart.extID, 1),
            (tTourAufbauPart.gesperrt, false), (tTourAufbauPart.sortierung, 1));
        // The order line of 500 l is the amount the tank detail shows once tour 50 is given.
        Insert(conn, DBTables.tBestellInfo, (tBestellInfo.deviceID, DeviceId), (tBestellInfo.tourID, 50), (tBestellInfo.id, 1),
            (tBestellInfo.eintrag, 1), (tBestellInfo.artikelID, ProductId), (tBestellInfo.preis, 1.5), (tBestellInfo.menge, 500.0),
            (tBestellInfo.MengenEinheit, "l"), (tBestellInfo.proMenge, 1));
        // The cash on hand is kept only where the cash balance is used.
        Insert(conn, DBTables.tSVZ, (tSVZ.id, (int)DortaRia.Core.FVDB.SVZ.SvzValues.CashBalanceOptions), (tSVZ.value, "1"));
        // The only expense definition, id 4 "Parking"; the expense view model picks it and the
        // booking stores defID 4.
        Insert(conn, DBTables.tCashBalanceDef, (tCashBalanceDef.type, (int)CashBalanceType.Expense), (tCashBalanceDef.id, 4), (tCashBalanceDef.name, "Parking"));
        // A delivery note is printed from the company's layout.
        var layout = new[] { "[header_first]", "Delivery note {Belegnr}", "[table]", "{0,-10}{1,8}" };
        // The layout lines are stored in order as rows with ids 1 to 4.
        for (int i = 0; i < layout.Length; i++)
            Insert(conn, DBTables.tPrinterForm, (tPrinterForm.id, i + 1), (tPrinterForm.firmenID, 1), (tPrinterForm.belegTyp, (int)BelegTyp.Lieferschein),
                (tPrinterForm.formatLine, layout[i]), (tPrinterForm.cultureInfo, ""));
    }

    private static void Insert(IDbConnection conn, DBTables table, params (Enum column, object value)[] values)
    {
        using var insert = new SqlInsert(conn, table);
        foreach (var (column, value) in values)
            insert.Set(column, value);
        insert.Run();
    }

    /// <summary>The rows of a query, each value as invariant text.</summary>
    private List<string[]> Rows(string sql)
    {
        // Reads through the same connection the view models write to, so their rows are visible at
        // once.
        using var cmd = mContext.DB.GetDBConnection().CreateCommand();
        cmd.CommandText = sql;
        using var reader = cmd.ExecuteReader();
        var rows = new List<string[]>();
        while (reader.Read())
        {
            rows.Add(Enumerable.Range(0, reader.FieldCount)
                .Select(i => Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)).ToArray());
        }
        return rows;
    }

    [Fact]
    public void AMessageToTheOfficeIsStoredAsOutgoing()
    {
        // The heading has spaces around it; the stored title "Delay" is trimmed.
        var vm = new MessageSendViewModel { MessageHeading = " Delay ", MessageContent = "Traffic jam on the A1" };

        Assert.True(vm.IsSendEnabled);
        // A successful send returns nonzero; 0 means nothing was stored.
        Assert.NotEqual(0, vm.Send());

        var row = Assert.Single(Rows($"SELECT title, message, direction, fahrerID FROM tShortMessage"));
        Assert.Equal(new[] { "Delay", "Traffic jam on the A1", "2", "11" }, row);
        // The view model closed itself through the navigation service.
        Assert.Contains(vm, mPresenter.Closed);

        // Without a text nothing goes out.
        Assert.Equal(0, new MessageSendViewModel { MessageHeading = "Empty" }.Send());
        // Still only the first message: the one without text added no row.
        Assert.Single(Rows("SELECT id FROM tShortMessage"));
    }

    [Fact]
    public void ReadingAnIncomingMessageMarksItReadAndItsAnswerIsStored()
    {
        var conn = mContext.DB.GetDBConnection();
        // Incoming message 9 with two answer options, ids 1 "Yes" and 2 "No".
        Insert(conn, DBTables.tShortMessage, (tShortMessage.deviceID, DeviceId), (tShortMessage.id, 9), (tShortMessage.title, "Stop"),
            (tShortMessage.message, "Can you take one more order?"), (tShortMessage.sendDate, DateTime.Now),
            (tShortMessage.direction, (byte)ShortMessageDirection.Incoming));
        Insert(conn, DBTables.tShortMessageOptions, (tShortMessageOptions.deviceID, DeviceId), (tShortMessageOptions.messageID, 9),
            (tShortMessageOptions.id, 1), (tShortMessageOptions.optiontext, "Yes"));
        Insert(conn, DBTables.tShortMessageOptions, (tShortMessageOptions.deviceID, DeviceId), (tShortMessageOptions.messageID, 9),
            (tShortMessageOptions.id, 2), (tShortMessageOptions.optiontext, "No"));
        // Handed over as loaded from the database, the way the message list passes it on.
        mContext.ViewParameters[ViewParameter.MessageToRead] = new DortaRia.Core.FVDB.ShortMessages.ShortMessageDB().GetShortMessages().Single();

        var vm = new MessageReadViewModel();

        // Constructing the view model already marks the message read.
        Assert.True(vm.Message.Read);
        Assert.Equal("No", vm.Button2Text);
        // The second button stores option id 2 as the message's result.
        vm.ClickBt2Command.Execute();

        Assert.Equal("2", Rows("SELECT result FROM tShortMessage WHERE id = 9").Single()[0]);
        // Read back from the database, so the read mark was stored.
        Assert.True(new DortaRia.Core.FVDB.ShortMessages.ShortMessageDB().GetShortMessages().Single().Read);
    }

    [Fact]
    public void AnExpenseIsBookedInTheCashBalance()
    {
        // The cash balance type reaches the view model as its first parameter and selects the only
        // expense definition.
        mContext.ViewParametersNotSerialized[ViewParameterNotSerialized.ViewModelParameter1] = CashBalanceType.Expense;
        var vm = new NewExpenseViewModel();
        Assert.Equal("Parking", vm.SelectedType.Name);
        // Without an amount the play button stays off.
        Assert.False(vm.IsPlayButtonEnabled);

        vm.Amount = 12.5m;
        vm.ReceiptNr = "R-7";
        vm.Save();

        // The expense is booked as a negative amount: 12.5 is stored as -12.5 under definition 4.
        Assert.Equal(new[] { "1", "4", "R-7", "-12.5" }, Rows("SELECT type, defID, receiptNr, amount FROM tCashBalance").Single());
    }

    [Fact]
    public void AnEquipmentAddedForTheCustomerBecomesOneOfItsUnloadPoints()
    {
        // The customer loaded from the database is handed over as the view parameter.
        var customer = mContext.DB.Customer.getKundenDetails(CustomerId, 0, null);
        mContext.ViewParameters[ViewParameter.Customer] = customer;
        var vm = new AddNewEquipmentViewModel();
        vm.SetProduct(new SearchProduct { Id = ProductId, Nr = "D1", Name = "Diesel", Unit = "l" });
        // The product alone is not enough; a number is needed too.
        Assert.False(vm.IsPlayButtonEnabled);

        vm.Number = "Excavator 3";
        // Save returns the id of the new unload point.
        int id = vm.Save();

        var unloadPoint = Assert.Single(mContext.DB.UnloadPoint.GetAbladeDetails(customer, false), u => u.ID == id);
        Assert.Equal("Excavator 3", unloadPoint.TankNr);
        var selected = (SearchEquipment)mContext.ViewParametersNotSerialized[ViewParameterNotSerialized.EquipmentSearchSelected];
        // The new equipment is also handed back as the search's selection, with the same id.
        Assert.Equal(id, selected.UnloadLocationId);
    }

    [Fact]
    public void TheSessionStartsWithTheEnteredCashAndMileageButNotBelowTheLastMileage()
    {
        // MileageMin is the lowest mileage accepted. If it were 1000, 999 would turn the play
        // button off and 1035 would be taken.
        var vm = new SafetyCheckLoginViewModel();
        vm.Cash = 200m;
        if (vm.MileageEditable)
        {
            vm.ChangeMileage(vm.MileageMin - 1);
            Assert.False(vm.IsPlayButtonEnabled);
        }
        vm.ChangeMileage(vm.MileageMin + 35);

        // The session is started with the cash and mileage entered above.
        Assert.True(vm.StartSession());

        Assert.Equal(SessionStatus.SessIsStarted, mContext.DB.Session.getSessionIsStarted());
        // The entered cash becomes the active cash on hand.
        Assert.Equal(200m, FvRegistry.Resolve<ActiveDataInfo>().KassaStand);
        Assert.Equal(vm.MileageMin + 35, mContext.LoginMileage);
    }

    [Fact]
    public void AnOrderLineIsSoldAndTheSaleIsSaved()
    {
        // The position of order 1 on tour 50, loaded as the order screen would receive it.
        var tourPosition = TourPositionsLoader.LoadTourPositions(mContext, 50, false, true, false).Single(tp => tp.Id == 1);
        mContext.ViewParameters[ViewParameter.Tour] = new DortaRia.Core.ViewContracts.Data.Tour { Id = 50 };
        mContext.ViewParameters[ViewParameter.TourPosition] = tourPosition;
        // StartDelivery puts the product view model into ViewModelParameter OrderProductViewModel,
        // where the test picks it up.
        new OrderViewModel().StartDelivery();
        var products = Assert.IsAssignableFrom<IOrderProductViewModel>(
            mContext.ViewParametersNotSerialized[ViewParameterNotSerialized.OrderProductViewModel]);

        // Sets product 1's quantity to 400.
        Assert.True(products.UpdateProductByQuickEditProduct(ProductId, 400m));

        // 400 l at 1.50 per litre, without tax.
        Assert.Equal(600d, products.PriceSum, 3);
        // Finishes the sale as a delivery note paid by delivery note.
        Assert.True(PrintSaleViewModel.FinishSale(mContext, BelegTyp.Lieferschein, ZKonditionenKondi.Lieferschein));
        var receipt = Assert.Single(mContext.DB.Receipt.GetAllReceipts());
        // The saved receipt has the one line with the quantity entered.
        Assert.Equal(new[] { 400m }, receipt.Articles.Select(a => a.Quantity));
    }

    [Fact]
    public void APaymentReceiptIsSavedAsASaleOfTheCustomer()
    {
        mContext.ViewParameters[ViewParameter.TourPosition] = TourPositionsLoader.LoadTourPositions(mContext, 50, false, true, false).Single(tp => tp.Id == 1);
        var vm = new NewPaymentReceiptViewModel();
        // One cash payment of 80.
        vm.SetPaymentDetails(new List<PaymentDetailsItem> { new() { PaymentMethod = ZKonditionenKondi.Barverkauf, Amount = 80m } });
        vm.Save();

        // The payment is stored as a tVerkauf row with the view model's receipt number, the
        // position's customer 21 and 80 as Wertin.
        Assert.Equal(new[] { vm.ReceiptNr, "21", "80" }, Rows("SELECT Belegnr, kundenID, Wertin FROM tVerkauf").Single());
    }

    [Fact]
    public void TheLocationSearchSearchesAsTheCallerAsksAndHandsTheChoiceBack()
    {
        SearchLocation? chosen = null;
        // Customers are found through their unload points.
        Insert(mContext.DB.GetDBConnection(), DBTables.tAbladestelle, (tAbladestelle.kundenID, CustomerId), (tAbladestelle.kundenPos, 0), (tAbladestelle.id, 1));
        mContext.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.customer;
        // The callback stores the chosen location so the test can check it.
        mContext.ViewParametersNotSerialized[ViewParameterNotSerialized.LocationSearchVmResult] = new Func<SearchLocation, bool>(l =>
        {
            chosen = l;
            return true;
        });
        var vm = new LocationSearchViewModel();
        vm.SearchName = "Farm";

        // The search results arrive asynchronously, so the test waits up to 5000 ms for the one
        // match on "Farm".
        Assert.True(SpinWait.SpinUntil(() => vm.Locations.Count == 1, 5000));
        // Choosing the row passes it to the callback and closes the view model.
        vm.Locations[0].SelectLocationAction(vm.Locations[0]);
        Assert.Equal(CustomerId, chosen?.Id);
        Assert.Contains(vm, mPresenter.Closed);
    }

    [Fact]
    public void TheTankDetailOpensWithoutATourAndForAProductTheTourHasNoOrderFor()
    {
        // The unload point makes the customer findable for the tank detail.
        Insert(mContext.DB.GetDBConnection(), DBTables.tAbladestelle, (tAbladestelle.kundenID, CustomerId), (tAbladestelle.kundenPos, 0), (tAbladestelle.id, 1));
        var customer = mContext.DB.Customer.getKundenDetails(CustomerId, 0, null);
        mContext.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.customer;
        mContext.ViewParameters[ViewParameter.SaleTmpLine] = new VerkTempLine(new Article { ID = ProductId, Customer = customer, TankNr = 1 });

        // Without a tour no order amount applies.
        Assert.Equal(0m, new TankDetailViewModel().Amount);
        mContext.ViewParameters[ViewParameter.Tour] = new DortaRia.Core.ViewContracts.Data.Tour { Id = 50 };
        // With tour 50, the 500 l of order 1 for product 1 is shown.
        Assert.Equal(500m, new TankDetailViewModel().Amount);
        mContext.ViewParameters[ViewParameter.SaleTmpLine] = new VerkTempLine(new Article { ID = 2, Customer = customer, TankNr = 1 });
        // Product 2 has no order on the tour, so the amount is again 0.
        Assert.Equal(0m, new TankDetailViewModel().Amount);
    }

    [Fact]
    public void AnAssessmentWithAYesNoQuestionWithoutOptionsOpensWithItsOtherQuestions()
    {
        var conn = mContext.DB.GetDBConnection();
        // Form 1 has one section with a yes/no field and a checkbox field, neither with options.
        Insert(conn, DBTables.tAssessmentForm, (tAssessmentForm.id, 1), (tAssessmentForm.name, "Site check"));
        Insert(conn, DBTables.tAssessmentSection, (tAssessmentSection.formID, 1), (tAssessmentSection.id, 1), (tAssessmentSection.name, "Site"),
            (tAssessmentSection.sequenceNo, 1));
        Insert(conn, DBTables.tAssessmentField, (tAssessmentField.formID, 1), (tAssessmentField.sectionID, 1), (tAssessmentField.id, 1),
            (tAssessmentField.name, "Tank vented"), (tAssessmentField.type, (int)AssessmentFieldType.YesNo), (tAssessmentField.sequenceNo, 1));
        Insert(conn, DBTables.tAssessmentField, (tAssessmentField.formID, 1), (tAssessmentField.sectionID, 1), (tAssessmentField.id, 2),
            (tAssessmentField.name, "Fire extinguisher on board"), (tAssessmentField.type, (int)AssessmentFieldType.Checkbox), (tAssessmentField.sequenceNo, 2));
        // Registered before the view model is constructed.
        UI.Register<DortaRia.Core.ViewContracts.Utils.IJavaScriptEvaluator>(new NoScript());
        mContext.ViewParameters[ViewParameter.AssessmentId] = 1;

        var vm = new AssessmentViewModel();

        // Of the section's two fields, only the checkbox appears as a bool field.
        Assert.Equal(new[] { "Fire extinguisher on board" }, vm.CurrentSectionShownFields.OfType<EditableDataFieldBool>().Select(f => f.Title));
        // The form can still be completed.
        Assert.True(vm.IsPlayButtonEnabled);
    }

    [Fact]
    public void ListSelectionPicksOneOrSeveralAndCancelLeavesNothing()
    {
        var vm = new ListSelectionDialogViewModel<string>();
        // defaultSelection is an index: 1 selects "b".
        vm.Init(new List<string> { "a", "b", "c" }, defaultSelection: 1);
        Assert.Equal(new[] { "b" }, vm.SelectedItems);

        // In single selection a click replaces the selection.
        vm.OnItemClickedCommand.Execute(vm.Collection[2]);
        Assert.Equal(new[] { "c" }, vm.SelectedItems);

        vm.MultiSelect = true;
        // In multi selection a click adds to it, giving "a" and "c".
        vm.OnItemClickedCommand.Execute(vm.Collection[0]);
        Assert.Equal(new[] { "a", "c" }, vm.SelectedItems);

        // Cancel clears the selection.
        vm.Cancel();
        Assert.Empty(vm.SelectedItems);
        Assert.False(vm.IsSelected);
    }

    [Fact]
    public void AutoCompleteFieldsOfTheProductsKeepANumberEnteredAndSuggestIt()
    {
        var vm = new ProductsWithEditableDataFieldsViewModel();
        // Three fields with the same identifier, each in a product of its own.
        var fields = Enumerable.Range(0, 3).Select(_ => new EditableDataFieldAutoComplete { Identifier = "seal" }).ToList();
        vm.Products.AddRange(fields.Select(f => new ProductWithEditableDataFields(null, new EditableDataFieldList { f })));
        // Linked after the products are added, so all three fields are linked.
        vm.LinkAutoCompleteFields();

        // A number and a text are entered in the first two fields.
        fields[0].Value = 4711;
        fields[1].Value = "A-12";

        Assert.Equal(4711, fields[0].Value);
        // The third field suggests both entries, the number kept as the int 4711.
        Assert.Equal(new object[] { 4711, "A-12" }, fields[2].AutoCompleteValues);
    }

    [Fact]
    public void PaymentDetailsNeedAChequeNumberForAChequeAmount()
    {
        var vm = new PaymentDetailsDialogViewModel();
        bool closed = false;
        vm.CloseDialog = () => closed = true;
        // Cash and cheque are allowed for a total of 100.
        vm.Init(new HashSet<ZKonditionenKondi> { ZKonditionenKondi.Barverkauf, ZKonditionenKondi.Cheque }, 100m);
        // DataFields 1 to 3 are cash, cheque and cheque number; the test does not use index 0.
        var cash = vm.DataFields[1];
        var cheque = vm.DataFields[2];
        var chequeNumber = vm.DataFields[3];

        cash.Value = 30m;
        cheque.Value = 70m;
        // 30 cash plus 70 cheque make 100, yet without a cheque number Done does not close the
        // dialog.
        vm.Done();
        Assert.False(closed);
        // The cheque number field is marked invalid.
        Assert.False(chequeNumber.IsValid);

        chequeNumber.Value = "123456";
        // With the number entered the dialog closes.
        vm.Done();
        Assert.True(closed);
        // Each method gets its amount. Only the cheque carries its number; cash has none.
        Assert.Equal(new[] { (ZKonditionenKondi.Barverkauf, 30m, (string)null), (ZKonditionenKondi.Cheque, 70m, "123456") },
            vm.Result.Select(p => (p.PaymentMethod, p.Amount, p.PaymentInfo)));
    }

    [Fact]
    public void NoUnlockCodeIsAccepted()
    {
        var vm = new UnlockDialogViewModel();
        // The code is checked for tour 50.
        vm.InitializeTour(50);
        vm.PaymentCode = "4711";

        // No code is valid for the tour, so OK stays disabled.
        Assert.False(vm.IsOkClickable);
        Assert.Equal(SaleUnlockType.NotValid, vm.SaleUnlockType);
        Assert.Equal(2, vm.BorderState);
    }

    [Fact]
    public void ANewCustomerNeedsNameAndFullAddress()
    {
        // Name, street and town are given; the number and the postal code are not.
        var vm = new NewCustomerViewModel { Name = "New farm", Address = "Lane", City = "Town" };

        // Saving is refused while fields are missing.
        Assert.False(vm.SaveCustomer());

        // Warnings appear only for the missing number and postal code; the name is set.
        Assert.True(vm.ShowNrWarningCircle);
        Assert.True(vm.ShowPostalWarningCircle);
        Assert.False(vm.ShowNameWarningCircle);
        // Entering the postal code clears its warning at once, without another save.
        vm.Postal = "1010";
        Assert.False(vm.ShowPostalWarningCircle);
    }
}
