namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Belegung von den Images 1 bis 70 (Läuft bis zur Abschaffung vom 24 Bit)
    /// 1 btBeladenDown
    /// 2 btBeladenFocus
    /// 3 btBeladenUp
    /// 4 btBigDown
    /// 5 btBigFocus
    /// 6 btBigUp
    /// 7 btEntladenDown
    /// 8 btEntladenFocus
    /// 9 btEntladenUp
    /// 10 btLeftDown
    /// 11 btLeftFocus
    /// 12 btLeftUp
    /// 13 btNaturalMinusDown
    /// 14 btNaturalMinusFocus
    /// 15 btNaturalMinusUp
    /// 16 btNaturalPlusDown
    /// 17 btNaturalPlusFocus
    /// 18 btNaturalPlusUp
    /// 19 btRealMinusDown
    /// 20 btRealMinusFocus
    /// 21 btRealMinusUp
    /// 22 btRealPlusDown
    /// 23 btRealPlusFocus
    /// 24 btRealPlusUp
    /// 25 btRightDown
    /// 26 btRightFocus
    /// 27 btRightUp
    /// 28 btSmallDown
    /// 29 btSmallFocus
    /// 30 btSmallUp
    /// 31 ckChecked
    /// 32 ckCheckedFocus
    /// 33 ckUnchecked
    /// 34 ckUncheckedFocus
    /// 35 companyLogo
    /// 36 splash
    /// 37 verkauf
    /// 38 drucker
    /// 39 rechnung
    /// 40 btVerkDown
    /// 41 btVerkFocus
    /// 42 btVerkUP
    /// 43 btVerkRetourDown
    /// 44 btVerkRetourFocus
    /// 45 btVerkRetourUp
    /// 46 btVerkPrintDown
    /// 47 btVerkPrintFocus
    /// 48 btVerkPrintUp
    /// 49 btVerkTextDown
    /// 50 btVerkTextFocus
    /// 51 btVerkTextUp
    /// 52 btDropDownDown
    /// 53 btDropDownFocus
    /// 54 btDropDownUp
    /// 55 btPrinterSearchDown
    /// 56 btPrinterSearchFocus
    /// 57 btPrinterSearchUp
    /// 58 ckWildCardEnd
    /// 59 ckWildCardEndFocus
    /// 60 ckWildCardMax
    /// 61 ckWildCardMaxFocus
    /// 62 transfer
    /// 63 tour
    /// 64 belegverwaltung
    /// 65 btExtSearchDown
    /// 66 btExtSearchFocus
    /// 67 btExtSearchUp
    /// 68 btInfoDown
    /// 69 btInfoFocus 
    /// 70 btInfoUp
    /// 
    /// --> wird ab hier nach unten für den imgKey beim DynamicImage Konstruktor verwendet:
    /// 
    /// 71 btDeleteDown
    /// 72 btDeleteFocus
    /// 73 btDeleteUp
    /// 
    /// 74 info
    /// 
    /// 75 btLeftBreak
    /// 76 btRightBreak
    /// 77 verwaltung
    /// 78 rbUnchecked
    /// 79 rbUncheckedFocus
    /// 80 rbChecked
    /// 81 rbCheckedFocus
    /// 82 barbetrag
    /// 83 beladung
    /// 84 customerChangeUp
    /// 85 customerChangeFocus
    /// 86 customerChangeDown
    /// 87 bestellJumpOverUp
    /// 88 bestellJumpOverFocus
    /// 89 bestellJumpOverDown
    /// 90 navHomeDown
    /// 91 navHomeFocus
    /// 92 navHomeUp
    /// 93 navigatorDown
    /// 94 navigatorFocus
    /// 95 navigatorUp
    /// 96 ckDisUnchecked
    /// 97 ckDisChecked
    /// 98 fActionInfo
    /// 99 fActionMessage
    /// 100 fActionStau
    /// 101 fActionCustomer
    /// 102 fActionLoadLocation
    /// 103 Pause
    /// 104 FahrtCustomer
    /// 105 FahrtLoadLoc
    /// 106 btLeergutUp
    /// 107 btLeergutDown
    /// 108 btLeergutFocus
    /// 109 quickGridEdit
    /// 110 signaturKunde
    /// 111 signaturFahrer
    /// 112 disableBtPrinter
    /// 113 btEntladeFahrzeugUp
    /// 114 btEntladeFahrzeugFocus
    /// 115 btEntladeFahrzeugDown
    /// 116 btEntladeLeergutUp
    /// 117 btEntladeLeergutFocus
    /// 118 btEntladeLeergutDown
    /// 119 infoLabel
    /// 120 btNaturalPlusUpDisabled
    /// 121 btNaturalPlusDownDisabled
    /// 122 btNewCustomerUp
    /// 123 btNewCustomerFocus
    /// 124 btNewCustomerDown
    /// 125 tourInfoBreak
    /// 126 btVerwaltungUp
    /// 127 btVerwaltungFocus
    /// 128 btVerwaltungDown
    /// 129 btTankstandUp
    /// 130 btTankstandFocus
    /// 131 btTankstandDown
    /// 132 btLagerstandUp
    /// 133 btLagerstandFocus
    /// 134 btLagerstandDown
    /// 135 btTransferUp
    /// 136 btTransferFocus
    /// 137 btTransferDown
    /// 138 btZeitUp
    /// 139 btZeitFocus
    /// 140 btZeitDown
    /// 141 Zeit
    /// 142 printerOnline
    /// 143 printerNotFound
    /// 144 printerNoPower
    /// 145 checkImg
    /// 146 btMesssystemUp
    /// 147 btMesssystemFocus
    /// 148 btMesssystemDown
    /// 149 btFreigabeDown
    /// 150 btFreigabeFocus
    /// 151 btFreigabeUp
    /// 152 btActionTankUp
    /// 153 btActionTankFocus
    /// 154 btActionTankDown
    /// 155 btActionNaviUp
    /// 156 btActionNaviFocus
    /// 157 btActionNaviDown
    /// 158 btActionPauseUp
    /// 159 btActionPauseFocus
    /// 160 btActionPauseDown
    /// 161 btActionVorkUp
    /// 162 btActionVorkFocus
    /// 163 btActionVorkDown
    /// 164 btActionAdrUp
    /// 165 btActionAdrFocus
    /// 166 btActionAdrDown
    /// 167 btPrintFavoriteDown
    /// 168 btPrintFavoriteFocus
    /// 169 btPrintFavoriteUp
    /// 170 splash_horizontal
    ///</summary> 
    public enum ImageValues
    {
        /// <summary>
        /// Numbers index stored images; from 71 on they are also the imgKey for the DynamicImage
        /// constructor.
        /// </summary>
        btBeladenDown = 1,
        btBeladenFocus = 2,
        btBeladenUp = 3,
        btBigDown = 4,
        btBigFocus = 5,
        btBigUp = 6,
        btEntladenDown = 7,
        btEntladenFocus = 8,
        btEntladenUp = 9,
        btLeftDown = 10,
        btLeftFocus = 11,
        btLeftUp = 12,
        btNaturalMinusDown = 13,
        btNaturalMinusFocus = 14,
        btNaturalMinusUp = 15,
        btNaturalPlusDown = 16,
        btNaturalPlusFocus = 17,
        btNaturalPlusUp = 18,
        btRealMinusDown = 19,
        btRealMinusFocus = 20,
        btRealMinusUp = 21,
        btRealPlusDown = 22,
        btRealPlusFocus = 23,
        btRealPlusUp = 24,
        btRightDown = 25,
        btRightFocus = 26,
        btRightUp = 27,
        btSmallDown = 28,
        btSmallFocus = 29,
        btSmallUp = 30,
        ckChecked = 31,
        ckCheckedFocus = 32,
        ckUnchecked = 33,
        ckUncheckedFocus = 34,
        companyLogo = 35,
        splash = 36,
        verkauf = 37,
        drucker = 38,
        /// <summary>
        /// Value 39 must stay reserved even though unused.
        /// </summary>
        ___rechnung__NOT_USED__BUT_DONT_DELETE = 39,
        btVerkDown = 40,
        btVerkFocus = 41,
        btVerkUP = 42,
        btVerkRetourDown = 43,
        btVerkRetourFocus = 44,
        btVerkRetourUp = 45,
        btVerkPrintDown = 46,
        btVerkPrintFocus = 47,
        btVerkPrintUp = 48,
        btVerkTextDown = 49,
        btVerkTextFocus = 50,
        btVerkTextUp = 51,
        btDropDownDown = 52,
        btDropDownFocus = 53,
        btDropDownUp = 54,
        btPrinterSearchDown = 55,
        btPrinterSearchFocus = 56,
        btPrinterSearchUp = 57,
        ckWildCardEnd = 58,
        ckWildCardEndFocus = 59,
        ckWildCardMax = 60,
        ckWildCardMaxFocus = 61,
        transfer = 62,
        tour = 63,
        belegverwaltung = 64,
        btExtSearchDown = 65,
        btExtSearchFocus = 66,
        btExtSearchUp = 67,
        btInfoDown = 68,
        btInfoFocus = 69,
        btInfoUp = 70,

        /// <summary>
        /// From here the values double as DynamicImage keys.
        /// </summary>
        btDeleteDown = 71,
        btDeleteFocus = 72,
        btDeleteUp = 73,

        info = 74,

        btLeftBreak = 75,
        btRightBreak = 76,
        verwaltung = 77,
        rbUnchecked = 78,
        rbUncheckedFocus = 79,
        rbChecked = 80,
        rbCheckedFocus = 81,
        barbetrag = 82,
        beladung = 83,
        customerChangeUp = 84,
        customerChangeFocus = 85,
        customerChangeDown = 86,
        bestellJumpOverUp = 87,
        bestellJumpOverFocus = 88,
        bestellJumpOverDown = 89,
        /// <summary>
        /// Up, Focus and Down are listed in reverse order here; the numbers, not the order, count.
        /// </summary>
        navHomeUp = 92,
        navHomeFocus = 91,
        navHomeDown = 90,
        navigatorUp = 95,
        navigatorFocus = 94,
        navigatorDown = 93,
        /// <summary>
        /// Unchecked is 96 and Checked 97, although written the other way round.
        /// </summary>
        ckDisChecked = 97,
        ckDisUnchecked = 96,
        fActionInfo = 98,
        fActionMessage = 99,
        fActionStau = 100,
        fActionCustomer = 101,
        fActionLoadLocation = 102,
        Pause = 103,
        FahrtCustomer = 104,
        FahrtLoadLoc = 105,
        btLeergutUp = 106,
        btLeergutDown = 107,
        btLeergutFocus = 108,
        quickGridEdit = 109,
        signaturKunde = 110,
        signaturFahrer = 111,
        disableBtPrinter = 112,

        btEntladeFahrzeugUp = 113,
        btEntladeFahrzeugFocus = 114,
        btEntladeFahrzeugDown = 115,

        btEntladeLeergutUp = 116,
        btEntladeLeergutFocus = 117,
        btEntladeLeergutDown = 118,
        infoLabel = 119,

        btNaturalPlusUpDisabled = 120,
        btNaturalPlusDownDisabled = 121,

        btNewCustomerUp = 122,
        btNewCustomerFocus = 123,
        btNewCustomerDown = 124,
        tourInfoBreak = 125,

        btVerwaltungUp = 126,
        btVerwaltungFocus = 127,
        btVerwaltungDown = 128,
        btTankstandUp = 129,
        btTankstandFocus = 130,
        btTankstandDown = 131,
        btLagerstandUp = 132,
        btLagerstandFocus = 133,
        btLagerstandDown = 134,
        btTransferUp = 135,
        btTransferFocus = 136,
        btTransferDown = 137,
        btZeitUp = 138,
        btZeitFocus = 139,
        btZeitDown = 140,
        Zeit = 141,

        printerOnline = 142,
        printerNotFound = 143,
        printerNoPower = 144,
        checkImg = 145,
        btMesssystemUp = 146,
        btMesssystemFocus = 147,
        btMesssystemDown = 148,
        btFreigabeDown = 149,
        btFreigabeFocus = 150,
        btFreigabeUp = 151,
        btActionTankUp = 152,
        btActionTankFocus = 153,
        btActionTankDown = 154,
        btActionNaviUp = 155,
        btActionNaviFocus = 156,
        btActionNaviDown = 157,
        btActionPauseUp = 158,
        btActionPauseFocus = 159,
        btActionPauseDown = 160,
        btActionVorkUp = 161,
        btActionVorkFocus = 162,
        btActionVorkDown = 163,
        btActionAdrUp = 164,
        btActionAdrFocus = 165,
        btActionAdrDown = 166,
        btPrintFavoriteDown = 167,
        btPrintFavoriteFocus = 168,
        btPrintFavoriteUp = 169,

        /// <summary>
        /// Highest value; new images continue from 171.
        /// </summary>
        splash_horizontal = 170,
    }
}
