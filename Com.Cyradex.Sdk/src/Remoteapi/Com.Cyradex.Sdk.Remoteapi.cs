/*
 * Binds two Java classes of the remote API into C# through the Xamarin.Android JNI layer. ApiPoi
 * carries integer category constants and static calls that add, delete, list, find, show and
 * update points of interest and their categories; ApiTts carries one static sound call. Every
 * wrapper method follows the same path: managed strings become JNI local references, and all
 * arguments are packed into a stack-allocated JniArgumentValue array in Java parameter order. The
 * Java static method is then resolved by name and JNI signature through the class's static
 * _members, and the result is converted back while the returned local reference is taken over.
 * Local references created here are deleted in finally blocks, and managed peers passed in are
 * kept alive until the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {
	/// <summary>
	/// DoNotGenerateAcw = true stops the build from generating a Java callable wrapper, because the
	/// Java class named in Register already exists in the bound library; the Register name must
	/// match that class exactly or every lookup below fails.
	/// </summary>
	[Register ("com/cyradex/sdk/remoteapi/ApiPoi", DoNotGenerateAcw = true)]
	public class ApiPoi : Java.Lang.Object {
		/// <summary>
		/// Each Register name ties the constant to the Java static field of that name. Because
		/// these are C# const values, the numbers are copied into calling assemblies at compile
		/// time, so a change on the Java side is seen only after this binding is regenerated and
		/// callers are rebuilt. The values are neither ordered nor contiguous, e.g. Museum is 3 and
		/// Userdefine is 255.
		/// </summary>
		[Register ("ABBEY")]
		public const int Abbey = 84;
		[Register ("AIRLINE_ACCESS")]
		public const int AirlineAccess = 153;
		[Register ("AIRPORT")]
		public const int Airport = 44;
		[Register ("AMUSEMENT_PARK")]
		public const int AmusementPark = 85;
		[Register ("ARTS_CENTRE")]
		public const int ArtsCentre = 86;
		[Register ("ATM")]
		public const int Atm = 53;
		[Register ("BANK")]
		public const int Bank = 14;
		[Register ("BEACH")]
		public const int Beach = 55;
		[Register ("BOVAG_GARAGE")]
		public const int BovagGarage = 62;
		[Register ("BREAKDOWN_SERVICE")]
		public const int BreakdownService = 81;
		[Register ("BUILDING_FOOTPRINT")]
		public const int BuildingFootprint = 87;
		[Register ("BUSINESS_FACILITY")]
		public const int BusinessFacility = 43;
		[Register ("BUS_STATION")]
		public const int BusStation = 45;
		[Register ("CAFE_PUB")]
		public const int CafePub = 70;
		[Register ("CAMPING_GROUND")]
		public const int CampingGround = 28;
		[Register ("CARAVAN_SITE")]
		public const int CaravanSite = 29;
		[Register ("CARGO_CENTRE")]
		public const int CargoCentre = 25;
		[Register ("CAR_DEALER")]
		public const int CarDealer = 205;
		[Register ("CAR_RACETRACK")]
		public const int CarRacetrack = 108;
		[Register ("CAR_REPAIR_FACILITY")]
		public const int CarRepairFacility = 200;
		[Register ("CAR_SHIPPING_TERMINAL")]
		public const int CarShippingTerminal = 26;
		[Register ("CASH_DISPENSER")]
		public const int CashDispenser = 204;
		[Register ("CASINO")]
		public const int Casino = 22;
		[Register ("CASTLE")]
		public const int Castle = 88;
		[Register ("CEMETERY")]
		public const int Cemetery = 79;
		[Register ("CHURCH")]
		public const int Church = 89;
		[Register ("CINEMA")]
		public const int Cinema = 23;
		[Register ("CITY_HALL")]
		public const int CityHall = 9;
		[Register ("COACH_AND_LORRY_PARKING")]
		public const int CoachAndLorryParking = 30;
		[Register ("COLLEGE_UNIVERSITY")]
		public const int CollegeUniversity = 42;
		[Register ("COMMERCIAL_BUILDING")]
		public const int CommercialBuilding = 76;
		[Register ("COMMUNITY_CENTRE")]
		public const int CommunityCentre = 31;
		[Register ("COMPANY")]
		public const int Company = 52;
		[Register ("CONCERT_HALL")]
		public const int ConcertHall = 61;
		[Register ("CONDOMINIUM")]
		public const int Condominium = 75;
		[Register ("CONVENTION_CENTRE")]
		public const int ConventionCentre = 71;
		[Register ("COURTHOUSE")]
		public const int Courthouse = 58;
		[Register ("CULTURAL_CENTRE")]
		public const int CulturalCentre = 5;
		[Register ("DENTIST")]
		public const int Dentist = 68;
		[Register ("DEPARTEMENT_STORE")]
		public const int DepartementStore = 13;
		[Register ("DOCTOR")]
		public const int Doctor = 67;
		[Register ("EMBASSY")]
		public const int Embassy = 33;
		[Register ("EMERGENCY_CALL_STATION")]
		public const int EmergencyCallStation = 48;
		[Register ("EMERGENCY_MEDICAL_SERVICE")]
		public const int EmergencyMedicalService = 49;
		[Register ("ENTERTAINMENT")]
		public const int Entertainment = 83;
		[Register ("EXHIBITION_CENTRE")]
		public const int ExhibitionCentre = 46;
		[Register ("FACTORY_GROUND_PHILIPS")]
		public const int FactoryGroundPhilips = 90;
		[Register ("FERRY_TERMINAL")]
		public const int FerryTerminal = 152;
		[Register ("FIRE_BRIGADE")]
		public const int FireBrigade = 50;
		[Register ("FIRST_AID_POST")]
		public const int FirstAidPost = 11;
		[Register ("FOREST_AREA")]
		public const int ForestArea = 160;
		[Register ("FORMAT_TEXT")]
		public const int FormatText = 0;
		[Register ("FORTRESS")]
		public const int Fortress = 91;
		[Register ("FREEPORT")]
		public const int Freeport = 51;
		[Register ("FRONTIER_CROSSING")]
		public const int FrontierCrossing = 34;
		[Register ("GOLF_COURSE")]
		public const int GolfCourse = 92;
		[Register ("GOVERNMENT_OFFICE")]
		public const int GovernmentOffice = 111;
		[Register ("HIPPODROME")]
		public const int Hippodrome = 54;
		[Register ("HOLIDAY_AREA")]
		public const int HolidayArea = 93;
		[Register ("HOSPITAL_POYCLINIC")]
		public const int HospitalPoyclinic = 7;
		[Register ("HOTEL_OR_MOTEL")]
		public const int HotelOrMotel = 202;
		[Register ("ICE_SKATING_RINK")]
		public const int IceSkatingRink = 57;
		[Register ("IMPORTANT_TOURIST_ATTRACTION")]
		public const int ImportantTouristAttraction = 155;
		[Register ("INDUSTRIAL_BUILDING")]
		public const int IndustrialBuilding = 77;
		[Register ("KINDERGARTEN")]
		public const int Kindergarten = 47;
		[Register ("LEISURE_CENTRE")]
		public const int LeisureCentre = 72;
		[Register ("LIBRARY")]
		public const int Library = 94;
		[Register ("LIGHTHOUSE")]
		public const int Lighthouse = 95;
		[Register ("MILITARY_CEMETERY")]
		public const int MilitaryCemetery = 96;
		[Register ("MILITARY_INSTALLATION")]
		public const int MilitaryInstallation = 161;
		[Register ("MONASTERY")]
		public const int Monastery = 97;
		[Register ("MONUMENT")]
		public const int Monument = 98;
		[Register ("MOTORING_ORGANIZATION_OFFICE")]
		public const int MotoringOrganizationOffice = 35;
		[Register ("MOUNTAIN_PASS")]
		public const int MountainPass = 109;
		[Register ("MOUNTAIN_PEAK")]
		public const int MountainPeak = 59;
		[Register ("MUSEUM")]
		public const int Museum = 3;
		[Register ("MUSIC_CENTRE")]
		public const int MusicCentre = 66;
		[Register ("NATIVES_RESERVATION")]
		public const int NativesReservation = 78;
		[Register ("NATURAL_RESERVE")]
		public const int NaturalReserve = 99;
		[Register ("NIGHTLIFE")]
		public const int Nightlife = 73;
		[Register ("OPEN_PARKING_AREA")]
		public const int OpenParkingArea = 154;
		[Register ("OPERA")]
		public const int Opera = 60;
		[Register ("PARKING_GARAGE")]
		public const int ParkingGarage = 150;
		[Register ("PARK_AND_RECREATION_AREA")]
		public const int ParkAndRecreationArea = 159;
		[Register ("PETROL_STATION")]
		public const int PetrolStation = 201;
		[Register ("PHARMACY")]
		public const int Pharmacy = 12;
		[Register ("PLACE_OF_WORSHIP")]
		public const int PlaceOfWorship = 151;
		[Register ("POLICE_STATION")]
		public const int PoliceStation = 8;
		[Register ("POST_OFFICE")]
		public const int PostOffice = 10;
		[Register ("PRISON")]
		public const int Prison = 100;
		[Register ("PUBLIC_PHONE")]
		public const int PublicPhone = 16;
		[Register ("PUBLIC_TRANSPORT_STOP")]
		public const int PublicTransportStop = 162;
		[Register ("RAILWAY_STATION")]
		public const int RailwayStation = 156;
		[Register ("RECREATION_FACILITY")]
		public const int RecreationFacility = 36;
		[Register ("RENT_A_CAR_FACILITY")]
		public const int RentACarFacility = 1;
		[Register ("RENT_A_CAR_PARKING")]
		public const int RentACarParking = 107;
		[Register ("RESTAURANT")]
		public const int Restaurant = 203;
		[Register ("RESTAURANT_AREA")]
		public const int RestaurantArea = 56;
		[Register ("REST_AREA")]
		public const int RestArea = 157;
		[Register ("ROAD_SIDE_DINER")]
		public const int RoadSideDiner = 37;
		[Register ("ROCKS")]
		public const int Rocks = 101;
		[Register ("SCENIC_PANORAMIC_VIEW")]
		public const int ScenicPanoramicView = 20;
		[Register ("SCHOOL")]
		public const int School = 38;
		[Register ("SHOP")]
		public const int Shop = 158;
		[Register ("SHOPPING_CENTRE")]
		public const int ShoppingCentre = 39;
		[Register ("SKATING_RINK")]
		public const int SkatingRink = 64;
		[Register ("SKI_LIFT_STATION")]
		public const int SkiLiftStation = 18;
		[Register ("SPORTS_CENTRE")]
		public const int SportsCentre = 6;
		[Register ("SPORTS_HALL")]
		public const int SportsHall = 102;
		[Register ("STADIUM")]
		public const int Stadium = 40;
		[Register ("STATE_POLICE_OFFICE")]
		public const int StatePoliceOffice = 103;
		[Register ("SWIMMING_POOL")]
		public const int SwimmingPool = 110;
		[Register ("TENNIS_COURT")]
		public const int TennisCourt = 63;
		[Register ("THEATRE")]
		public const int Theatre = 4;
		[Register ("TOLL")]
		public const int Toll = 41;
		[Register ("TOURIST_INFORMATION_OFFICE")]
		public const int TouristInformationOffice = 2;
		[Register ("TRANSPORT_COMPANY")]
		public const int TransportCompany = 21;
		[Register ("TRAVEL_AGENCY")]
		public const int TravelAgency = 15;
		[Register ("USERDEFINE")]
		public const int Userdefine = 255;
		[Register ("VEHICLE_EQUIPMENT_PROVIDER")]
		public const int VehicleEquipmentProvider = 82;
		[Register ("VETERINARIAN")]
		public const int Veterinarian = 69;
		[Register ("WALKING_AREA")]
		public const int WalkingArea = 104;
		[Register ("WAREHOUSE")]
		public const int Warehouse = 17;
		[Register ("WATER_MILL")]
		public const int WaterMill = 105;
		[Register ("WATER_SPORT")]
		public const int WaterSport = 65;
		[Register ("WINDMILL")]
		public const int Windmill = 106;
		[Register ("WINERY")]
		public const int Winery = 24;
		[Register ("YACHT_BASIN")]
		public const int YachtBasin = 74;
		[Register ("ZOO")]
		public const int Zoo = 19;

		/// <summary>
		/// _members binds to the Java class com/cyradex/sdk/remoteapi/ApiPoi and resolves every
		/// static call below from its "name.signature" key, so this class string must stay
		/// identical to the Register name on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiPoi", typeof (ApiPoi));

		/// <summary>
		/// Raw JNI class handle for ApiPoi, exposed internally for other binding code in the
		/// assembly that needs the jclass.
		/// </summary>
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		/// <summary>
		/// Hands the shared _members to the Java.Lang.Object base so that instance-level JNI work
		/// uses the same class binding as the static calls.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// ThresholdClass and ThresholdType let the base class tell whether an instance is exactly
		/// this bound type or a managed subclass, which decides how instance methods are
		/// dispatched; every method in this class is static, so they only matter for subclasses.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used by the runtime to wrap an existing Java ApiPoi reference; transfer says whether the
		/// wrapper takes over a local reference, a global one, or neither. Being protected, it
		/// offers managed code no way to create a new Java ApiPoi.
		/// </summary>
		protected ApiPoi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("addPoi", "(Lcom/cyradex/sdk/remoteapi/model/Poi;I)Ljava/lang/String;", "")]
		public static unsafe string AddPoi (Com.Cyradex.Sdk.Remoteapi.Model.Poi poi, int maxTime)
		{
			// No strings are converted here, so the finally only keeps poi reachable: without
			// GC.KeepAlive the collector could finalize the managed Poi wrapper after its Handle
			// is read and before Java has used it.
			try {
				// The array length must equal the number of Java parameters; the descriptor
				// (Lcom/cyradex/sdk/remoteapi/model/Poi;I) lists one object and one int, so two
				// slots.
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				// A null poi is passed to Java as a null reference rather than failing in C#.
				args [0] = new JniArgumentValue (poi == null ? IntPtr.Zero : poi.Handle);
				args [1] = new JniArgumentValue (maxTime);
				// The lookup key is the method name, a dot, then the JNI descriptor; it must match
				// the Java method exactly, e.g. ...;I)Ljava/lang/String; means parameters Poi and
				// int with a String result, or resolution fails at run time.
				var result = _members.StaticMethods.InvokeObjectMethod (
						"addPoi.(Lcom/cyradex/sdk/remoteapi/model/Poi;I)Ljava/lang/String;",
						args);
				// TransferLocalRef hands the returned local reference to GetString, which converts
				// it to a managed string and releases the reference; a Java null comes back as
				// null.
				return JNIEnv.GetString (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (poi);
			}
		}

		[Register ("addPoiCategory", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V", "")]
		public static unsafe void AddPoiCategory (string category, string bitmapPath, string isoCode, int maxTime)
		{
			// Each NewString creates a JNI local reference that this method owns and must delete;
			// they are made before the try so the finally can release all three.
			IntPtr nativeCategory = JNIEnv.NewString (category);
			IntPtr nativeBitmapPath = JNIEnv.NewString (bitmapPath);
			IntPtr nativeIsoCode = JNIEnv.NewString (isoCode);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [4];
				args [0] = new JniArgumentValue (nativeCategory);
				args [1] = new JniArgumentValue (nativeBitmapPath);
				args [2] = new JniArgumentValue (nativeIsoCode);
				// Argument order follows the descriptor: three String slots, then maxTime as the
				// int.
				args [3] = new JniArgumentValue (maxTime);
				// Void Java methods go through InvokeVoidMethod, so there is no result to convert
				// or release.
				_members.StaticMethods.InvokeVoidMethod (
						"addPoiCategory.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V",
						args);
			} finally {
				// Deleting the local references in finally keeps them from building up in the
				// thread's JNI local reference table, and it runs even when the Java method
				// throws.
				JNIEnv.DeleteLocalRef (nativeCategory);
				JNIEnv.DeleteLocalRef (nativeBitmapPath);
				JNIEnv.DeleteLocalRef (nativeIsoCode);
			}
		}

		[Register ("deletePoi", "(Lcom/cyradex/sdk/remoteapi/model/Poi;I)Ljava/lang/String;", "")]
		public static unsafe string DeletePoi (Com.Cyradex.Sdk.Remoteapi.Model.Poi poi, int maxTime)
		{
			// Same marshalling as AddPoi: the Poi handle, or null, plus maxTime, with the managed
			// peer kept alive until the Java call and result conversion are done.
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (poi == null ? IntPtr.Zero : poi.Handle);
				args [1] = new JniArgumentValue (maxTime);
				var result = _members.StaticMethods.InvokeObjectMethod (
						"deletePoi.(Lcom/cyradex/sdk/remoteapi/model/Poi;I)Ljava/lang/String;",
						args);
				return JNIEnv.GetString (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (poi);
			}
		}

		[Register ("deletePoiCategory", "(Ljava/lang/String;Ljava/lang/String;I)V", "")]
		public static unsafe void DeletePoiCategory (string category, string isoCode, int maxTime)
		{
			IntPtr nativeCategory = JNIEnv.NewString (category);
			IntPtr nativeIsoCode = JNIEnv.NewString (isoCode);
			try {
				// Three slots for the descriptor (String, String, int); category and isoCode were
				// converted to local references above and are released in the finally.
				JniArgumentValue* args = stackalloc JniArgumentValue [3];
				args [0] = new JniArgumentValue (nativeCategory);
				args [1] = new JniArgumentValue (nativeIsoCode);
				args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (
						"deletePoiCategory.(Ljava/lang/String;Ljava/lang/String;I)V",
						args);
			} finally {
				JNIEnv.DeleteLocalRef (nativeCategory);
				JNIEnv.DeleteLocalRef (nativeIsoCode);
			}
		}

		[Register ("findNearbyPoi", "(ILjava/lang/String;III)Lcom/cyradex/sdk/remoteapi/model/Poi;", "")]
		public static unsafe Com.Cyradex.Sdk.Remoteapi.Model.Poi FindNearbyPoi (int categoryNumber, string category, int x, int y, int maxTime)
		{
			IntPtr nativeCategory = JNIEnv.NewString (category);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [5];
				// categoryNumber goes first as an int and category second as a String; x and y are
				// forwarded as plain ints with no conversion applied here.
				args [0] = new JniArgumentValue (categoryNumber);
				args [1] = new JniArgumentValue (nativeCategory);
				args [2] = new JniArgumentValue (x);
				args [3] = new JniArgumentValue (y);
				args [4] = new JniArgumentValue (maxTime);
				var result = _members.StaticMethods.InvokeObjectMethod (
						"findNearbyPoi.(ILjava/lang/String;III)Lcom/cyradex/sdk/remoteapi/model/Poi;",
						args);
				// GetObject wraps the returned Poi reference and takes over its local reference; a
				// Java null yields null.
				return Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Poi> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (nativeCategory);
			}
		}

		[Register ("findNearbyPoiList", "(ILjava/lang/String;IIII)Ljava/util/ArrayList;", "")]
		public static unsafe IList<Com.Cyradex.Sdk.Remoteapi.Model.Poi> FindNearbyPoiList (int categoryNumber, string category, int x, int y, int maxCount, int maxTime)
		{
			IntPtr nativeCategory = JNIEnv.NewString (category);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [6];
				args [0] = new JniArgumentValue (categoryNumber);
				args [1] = new JniArgumentValue (nativeCategory);
				args [2] = new JniArgumentValue (x);
				args [3] = new JniArgumentValue (y);
				// maxCount sits between y and maxTime, matching the IIII tail of the descriptor:
				// x, y, maxCount, maxTime.
				args [4] = new JniArgumentValue (maxCount);
				args [5] = new JniArgumentValue (maxTime);
				var result = _members.StaticMethods.InvokeObjectMethod (
						"findNearbyPoiList.(ILjava/lang/String;IIII)Ljava/util/ArrayList;",
						args);
				// FromJniHandle wraps the returned java.util.ArrayList as an IList of Poi and
				// takes over the local reference, so the caller has nothing to release.
				return JavaList<Com.Cyradex.Sdk.Remoteapi.Model.Poi>.FromJniHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (nativeCategory);
			}
		}

		[Register ("getPoiCategoryList", "(I)Ljava/util/ArrayList;", "")]
		public static unsafe IList<Com.Cyradex.Sdk.Remoteapi.Model.PoiCategory> GetPoiCategoryList (int maxTime)
		{
			// With only an int parameter there is no local reference to release and no managed
			// peer to keep alive, so this method needs no try/finally.
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			args [0] = new JniArgumentValue (maxTime);
			var result = _members.StaticMethods.InvokeObjectMethod (
					"getPoiCategoryList.(I)Ljava/util/ArrayList;",
					args);
			// The list elements are exposed as PoiCategory, the element type the caller sees for
			// this ArrayList.
			return JavaList<Com.Cyradex.Sdk.Remoteapi.Model.PoiCategory>.FromJniHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getPoiList", "(Ljava/lang/String;ZI)Ljava/util/ArrayList;", "")]
		public static unsafe IList<Com.Cyradex.Sdk.Remoteapi.Model.Poi> GetPoiList (string category, bool searchAddress, int maxTime)
		{
			IntPtr nativeCategory = JNIEnv.NewString (category);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [3];
				args [0] = new JniArgumentValue (nativeCategory);
				// The bool is packed as a JNI boolean, the Z in the descriptor
				// (Ljava/lang/String;ZI).
				args [1] = new JniArgumentValue (searchAddress);
				args [2] = new JniArgumentValue (maxTime);
				var result = _members.StaticMethods.InvokeObjectMethod (
						"getPoiList.(Ljava/lang/String;ZI)Ljava/util/ArrayList;",
						args);
				return JavaList<Com.Cyradex.Sdk.Remoteapi.Model.Poi>.FromJniHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (nativeCategory);
			}
		}

		[Register ("getPoiOnRoute", "(IIIII)Ljava/util/ArrayList;", "")]
		public static unsafe IList<Com.Cyradex.Sdk.Remoteapi.Model.PoiOnRoute> GetPoiOnRoute (int group, int category, int minDriveTime, int maxDriveTime, int maxTime)
		{
			// All five parameters are ints, matching (IIIII), so the call needs no conversions and
			// no cleanup; minDriveTime and maxDriveTime are forwarded unchanged.
			JniArgumentValue* args = stackalloc JniArgumentValue [5];
			args [0] = new JniArgumentValue (group);
			args [1] = new JniArgumentValue (category);
			args [2] = new JniArgumentValue (minDriveTime);
			args [3] = new JniArgumentValue (maxDriveTime);
			args [4] = new JniArgumentValue (maxTime);
			var result = _members.StaticMethods.InvokeObjectMethod (
					"getPoiOnRoute.(IIIII)Ljava/util/ArrayList;",
					args);
			// The result is wrapped as a list of PoiOnRoute, taking over the returned local
			// reference.
			return JavaList<Com.Cyradex.Sdk.Remoteapi.Model.PoiOnRoute>.FromJniHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("makeUserPoiVisible", "(ILjava/lang/String;ZI)V", "")]
		public static unsafe void MakeUserPoiVisible (int categoryId, string category, bool show, int maxTime)
		{
			IntPtr nativeCategory = JNIEnv.NewString (category);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [4];
				args [0] = new JniArgumentValue (categoryId);
				args [1] = new JniArgumentValue (nativeCategory);
				// show is packed as a JNI boolean; the Java method returns nothing, so any effect
				// is visible only on the Java side.
				args [2] = new JniArgumentValue (show);
				args [3] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (
						"makeUserPoiVisible.(ILjava/lang/String;ZI)V",
						args);
			} finally {
				JNIEnv.DeleteLocalRef (nativeCategory);
			}
		}

		[Register ("setPoiWarning", "(Lcom/cyradex/sdk/remoteapi/model/PoiCategory;I)Lcom/cyradex/sdk/remoteapi/model/PoiCategory;", "")]
		public static unsafe Com.Cyradex.Sdk.Remoteapi.Model.PoiCategory SetPoiWarning (Com.Cyradex.Sdk.Remoteapi.Model.PoiCategory poiCategory, int maxTime)
		{
			// poiCategory's Handle is read into args before the call, so GC.KeepAlive holds its
			// wrapper until the Java call and the wrapping of the result are finished.
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (poiCategory == null ? IntPtr.Zero : poiCategory.Handle);
				args [1] = new JniArgumentValue (maxTime);
				var result = _members.StaticMethods.InvokeObjectMethod (
						"setPoiWarning.(Lcom/cyradex/sdk/remoteapi/model/PoiCategory;I)Lcom/cyradex/sdk/remoteapi/model/PoiCategory;",
						args);
				// The returned PoiCategory is wrapped from whatever reference Java hands back; a
				// Java null yields null.
				return Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.PoiCategory> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (poiCategory);
			}
		}

		[Register ("updatePois", "(Ljava/lang/String;II)Ljava/lang/String;", "")]
		public static unsafe string UpdatePois (string text, int format, int maxTime)
		{
			IntPtr nativeText = JNIEnv.NewString (text);
			try {
				// The text travels as a Java String local reference released in the finally, while
				// format and maxTime follow as ints in descriptor order (String, int, int).
				JniArgumentValue* args = stackalloc JniArgumentValue [3];
				args [0] = new JniArgumentValue (nativeText);
				args [1] = new JniArgumentValue (format);
				args [2] = new JniArgumentValue (maxTime);
				var result = _members.StaticMethods.InvokeObjectMethod (
						"updatePois.(Ljava/lang/String;II)Ljava/lang/String;",
						args);
				// The Java String result is converted and its local reference released in one
				// step; a Java null gives null.
				return JNIEnv.GetString (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (nativeText);
			}
		}
	}

	/// <summary>
	/// Same binding pattern as ApiPoi, with no constants and one static method; its own _members
	/// resolves calls on com/cyradex/sdk/remoteapi/ApiTts.
	/// </summary>
	[Register ("com/cyradex/sdk/remoteapi/ApiTts", DoNotGenerateAcw = true)]
	public class ApiTts : Java.Lang.Object {
		/// <summary>
		/// Separate from ApiPoi's _members, so the two classes share no binding state.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiTts", typeof (ApiTts));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers => _members;

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Lets the runtime wrap an existing Java ApiTts reference; transfer decides who owns that
		/// reference.
		/// </summary>
		protected ApiTts (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("playSound", "(Ljava/lang/String;I)V", "")]
		public static unsafe void PlaySound (string text, int maxTime)
		{
			// text becomes a local reference held only for the duration of the call.
			IntPtr nativeText = JNIEnv.NewString (text);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (nativeText);
				// Two slots for the descriptor (Ljava/lang/String;I): the text reference, then
				// maxTime as an int.
				args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (
						"playSound.(Ljava/lang/String;I)V",
						args);
			} finally {
				// The finally releases the text reference whether playSound returns or throws.
				JNIEnv.DeleteLocalRef (nativeText);
			}
		}
	}
}
