namespace GoldSmith.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GoldSmith.Localization.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Account_Holder_Name {
            get {
                return ResourceManager.GetString("Account_Holder_Name", resourceCulture);
            }
        }
        
        internal static string Account_ID {
            get {
                return ResourceManager.GetString("Account_ID", resourceCulture);
            }
        }
        
        internal static string Account_Name {
            get {
                return ResourceManager.GetString("Account_Name", resourceCulture);
            }
        }
        
        internal static string Account_Number {
            get {
                return ResourceManager.GetString("Account_Number", resourceCulture);
            }
        }
        
        internal static string Accounts_Details {
            get {
                return ResourceManager.GetString("Accounts_Details", resourceCulture);
            }
        }
        
        internal static string Accounts_Form {
            get {
                return ResourceManager.GetString("Accounts_Form", resourceCulture);
            }
        }
        
        internal static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        internal static string Add__Field1_Name {
            get {
                return ResourceManager.GetString("Add._Field1_Name", resourceCulture);
            }
        }
        
        internal static string Add__Field1_Value {
            get {
                return ResourceManager.GetString("Add._Field1_Value", resourceCulture);
            }
        }
        
        internal static string Add__Field2_Name {
            get {
                return ResourceManager.GetString("Add._Field2_Name", resourceCulture);
            }
        }
        
        internal static string Add__Field2_Value {
            get {
                return ResourceManager.GetString("Add._Field2_Value", resourceCulture);
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string Admindashboard {
            get {
                return ResourceManager.GetString("Admindashboard", resourceCulture);
            }
        }
        
        internal static string Alias {
            get {
                return ResourceManager.GetString("Alias", resourceCulture);
            }
        }
        
        internal static string Alias_Print_Name {
            get {
                return ResourceManager.GetString("Alias/Print_Name", resourceCulture);
            }
        }
        
        internal static string Annual__Income_in_Lac_ {
            get {
                return ResourceManager.GetString("Annual _Income_in_Lac.", resourceCulture);
            }
        }
        
        internal static string Applies_To {
            get {
                return ResourceManager.GetString("Applies_To", resourceCulture);
            }
        }
        
        internal static string Bank_Account_Type {
            get {
                return ResourceManager.GetString("Bank_Account_Type", resourceCulture);
            }
        }
        
        internal static string Bank_Interest {
            get {
                return ResourceManager.GetString("Bank_Interest", resourceCulture);
            }
        }
        
        internal static string Bank_Name {
            get {
                return ResourceManager.GetString("Bank_Name", resourceCulture);
            }
        }
        
        internal static string Branch {
            get {
                return ResourceManager.GetString("Branch", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CanNotDelete {
            get {
                return ResourceManager.GetString("CanNotDelete", resourceCulture);
            }
        }
        
        internal static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        internal static string Change_Password {
            get {
                return ResourceManager.GetString("Change_Password", resourceCulture);
            }
        }
        
        internal static string CIN {
            get {
                return ResourceManager.GetString("CIN", resourceCulture);
            }
        }
        
        internal static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        internal static string Comments_Additional_Notes {
            get {
                return ResourceManager.GetString("Comments/Additional_Notes", resourceCulture);
            }
        }
        
        internal static string Company_Delete_Confirm_Title {
            get {
                return ResourceManager.GetString("Company_Delete_Confirm_Title", resourceCulture);
            }
        }
        
        internal static string Company_Delete_ConfirmMessage {
            get {
                return ResourceManager.GetString("Company_Delete_ConfirmMessage", resourceCulture);
            }
        }
        
        internal static string Confirm_Password {
            get {
                return ResourceManager.GetString("Confirm_Password", resourceCulture);
            }
        }
        
        internal static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        internal static string Create_Accounts {
            get {
                return ResourceManager.GetString("Create_Accounts", resourceCulture);
            }
        }
        
        internal static string Create_Company {
            get {
                return ResourceManager.GetString("Create_Company", resourceCulture);
            }
        }
        
        internal static string Create_New_Product {
            get {
                return ResourceManager.GetString("Create_New_Product", resourceCulture);
            }
        }
        
        internal static string Create_New_Purity {
            get {
                return ResourceManager.GetString("Create_New_Purity", resourceCulture);
            }
        }
        
        internal static string Create_New_User {
            get {
                return ResourceManager.GetString("Create_New_User", resourceCulture);
            }
        }
        
        internal static string Critical_Qty {
            get {
                return ResourceManager.GetString("Critical_Qty", resourceCulture);
            }
        }
        
        internal static string Critical_Quantity {
            get {
                return ResourceManager.GetString("Critical_Quantity", resourceCulture);
            }
        }
        
        internal static string Critical_QuantityGreterzero {
            get {
                return ResourceManager.GetString("Critical_QuantityGreterzero", resourceCulture);
            }
        }
        
        internal static string CST {
            get {
                return ResourceManager.GetString("CST", resourceCulture);
            }
        }
        
        internal static string Daily_Vouchers {
            get {
                return ResourceManager.GetString("Daily_Vouchers", resourceCulture);
            }
        }
        
        internal static string Date_of_Incorporation {
            get {
                return ResourceManager.GetString("Date_of_Incorporation", resourceCulture);
            }
        }
        
        internal static string Default_Tax_Category {
            get {
                return ResourceManager.GetString("Default_Tax_Category", resourceCulture);
            }
        }
        
        internal static string Default_Unit {
            get {
                return ResourceManager.GetString("Default_Unit", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string Delete_ConfirmMessage {
            get {
                return ResourceManager.GetString("Delete_ConfirmMessage", resourceCulture);
            }
        }
        
        internal static string Delete_ConfirmTitle {
            get {
                return ResourceManager.GetString("Delete_ConfirmTitle", resourceCulture);
            }
        }
        
        internal static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        internal static string Depreciation {
            get {
                return ResourceManager.GetString("Depreciation", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string DOB {
            get {
                return ResourceManager.GetString("DOB", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        internal static string Email_Address {
            get {
                return ResourceManager.GetString("Email_Address", resourceCulture);
            }
        }
        
        internal static string Finished {
            get {
                return ResourceManager.GetString("Finished", resourceCulture);
            }
        }
        
        internal static string First_Name {
            get {
                return ResourceManager.GetString("First_Name", resourceCulture);
            }
        }
        
        internal static string FY_Start_Date {
            get {
                return ResourceManager.GetString("FY_Start_Date", resourceCulture);
            }
        }
        
        internal static string Grade {
            get {
                return ResourceManager.GetString("Grade", resourceCulture);
            }
        }
        
        internal static string GST_No {
            get {
                return ResourceManager.GetString("GST_No", resourceCulture);
            }
        }
        
        internal static string HSN {
            get {
                return ResourceManager.GetString("HSN", resourceCulture);
            }
        }
        
        internal static string IFSC_Code {
            get {
                return ResourceManager.GetString("IFSC_Code", resourceCulture);
            }
        }
        
        internal static string IntegerValuePiece {
            get {
                return ResourceManager.GetString("IntegerValuePiece", resourceCulture);
            }
        }
        
        internal static string Joining_Date {
            get {
                return ResourceManager.GetString("Joining_Date", resourceCulture);
            }
        }
        
        internal static string Last_Name {
            get {
                return ResourceManager.GetString("Last_Name", resourceCulture);
            }
        }
        
        internal static string Loan_Interest {
            get {
                return ResourceManager.GetString("Loan_Interest", resourceCulture);
            }
        }
        
        internal static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        internal static string Menu_Account {
            get {
                return ResourceManager.GetString("Menu_Account", resourceCulture);
            }
        }
        
        internal static string Menu_Account_Details {
            get {
                return ResourceManager.GetString("Menu_Account_Details", resourceCulture);
            }
        }
        
        internal static string Menu_Create {
            get {
                return ResourceManager.GetString("Menu_Create", resourceCulture);
            }
        }
        
        internal static string Menu_Create_Company {
            get {
                return ResourceManager.GetString("Menu_Create_Company", resourceCulture);
            }
        }
        
        internal static string Menu_Create_User {
            get {
                return ResourceManager.GetString("Menu_Create_User", resourceCulture);
            }
        }
        
        internal static string Menu_Product {
            get {
                return ResourceManager.GetString("Menu_Product", resourceCulture);
            }
        }
        
        internal static string Menu_Product_Details {
            get {
                return ResourceManager.GetString("Menu_Product_Details", resourceCulture);
            }
        }
        
        internal static string Menu_Product_Purity {
            get {
                return ResourceManager.GetString("Menu_Product_Purity", resourceCulture);
            }
        }
        
        internal static string Menu_Product_UnitType {
            get {
                return ResourceManager.GetString("Menu_Product_UnitType", resourceCulture);
            }
        }
        
        internal static string Metal_Type {
            get {
                return ResourceManager.GetString("Metal_Type", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string NameExists {
            get {
                return ResourceManager.GetString("NameExists", resourceCulture);
            }
        }
        
        internal static string New_Password {
            get {
                return ResourceManager.GetString("New_Password", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string of {
            get {
                return ResourceManager.GetString("of", resourceCulture);
            }
        }
        
        internal static string Old_Password {
            get {
                return ResourceManager.GetString("Old_Password", resourceCulture);
            }
        }
        
        internal static string Opening_Balance {
            get {
                return ResourceManager.GetString("Opening_Balance", resourceCulture);
            }
        }
        
        internal static string Opening_Gold {
            get {
                return ResourceManager.GetString("Opening_Gold", resourceCulture);
            }
        }
        
        internal static string Opening_Silver {
            get {
                return ResourceManager.GetString("Opening_Silver", resourceCulture);
            }
        }
        
        internal static string Opening_Stock {
            get {
                return ResourceManager.GetString("Opening_Stock", resourceCulture);
            }
        }
        
        internal static string Opening_Stock__Qty_ {
            get {
                return ResourceManager.GetString("Opening_Stock_(Qty)", resourceCulture);
            }
        }
        
        internal static string Opening_Stock_Value {
            get {
                return ResourceManager.GetString("Opening_Stock_Value", resourceCulture);
            }
        }
        
        internal static string Opening_StockRequired {
            get {
                return ResourceManager.GetString("Opening_StockRequired", resourceCulture);
            }
        }
        
        internal static string Opening_StockValidNO {
            get {
                return ResourceManager.GetString("Opening_StockValidNO", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string PAN_No {
            get {
                return ResourceManager.GetString("PAN_No", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string Personnel_ID {
            get {
                return ResourceManager.GetString("Personnel_ID", resourceCulture);
            }
        }
        
        internal static string PF_UAN {
            get {
                return ResourceManager.GetString("PF/UAN", resourceCulture);
            }
        }
        
        internal static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        internal static string Phone_Number {
            get {
                return ResourceManager.GetString("Phone_Number", resourceCulture);
            }
        }
        
        internal static string Piece_QTY {
            get {
                return ResourceManager.GetString("Piece_QTY", resourceCulture);
            }
        }
        
        internal static string Pin {
            get {
                return ResourceManager.GetString("Pin", resourceCulture);
            }
        }
        
        internal static string Post {
            get {
                return ResourceManager.GetString("Post", resourceCulture);
            }
        }
        
        internal static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        internal static string Product_Details {
            get {
                return ResourceManager.GetString("Product_Details", resourceCulture);
            }
        }
        
        internal static string Product_Group {
            get {
                return ResourceManager.GetString("Product_Group", resourceCulture);
            }
        }
        
        internal static string Product_Unit_Type {
            get {
                return ResourceManager.GetString("Product_Unit_Type", resourceCulture);
            }
        }
        
        internal static string Profit {
            get {
                return ResourceManager.GetString("Profit", resourceCulture);
            }
        }
        
        internal static string Purity_Stamp_Name {
            get {
                return ResourceManager.GetString("Purity/Stamp_Name", resourceCulture);
            }
        }
        
        internal static string Raw {
            get {
                return ResourceManager.GetString("Raw", resourceCulture);
            }
        }
        
        internal static string Receipt_Voucher {
            get {
                return ResourceManager.GetString("Receipt_Voucher", resourceCulture);
            }
        }
        
        internal static string RecordAddedSuccess {
            get {
                return ResourceManager.GetString("RecordAddedSuccess", resourceCulture);
            }
        }
        
        internal static string RecordUpdatedSuccess {
            get {
                return ResourceManager.GetString("RecordUpdatedSuccess", resourceCulture);
            }
        }
        
        internal static string Reference_Account_ID {
            get {
                return ResourceManager.GetString("Reference_Account_ID", resourceCulture);
            }
        }
        
        internal static string Reference_Name {
            get {
                return ResourceManager.GetString("Reference_Name", resourceCulture);
            }
        }
        
        internal static string Registered_Name {
            get {
                return ResourceManager.GetString("Registered_Name", resourceCulture);
            }
        }
        
        internal static string Return_Loss {
            get {
                return ResourceManager.GetString("Return_Loss", resourceCulture);
            }
        }
        
        internal static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string Separation_Date {
            get {
                return ResourceManager.GetString("Separation_Date", resourceCulture);
            }
        }
        
        internal static string Set_Critical_Level {
            get {
                return ResourceManager.GetString("Set_Critical_Level", resourceCulture);
            }
        }
        
        internal static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        internal static string SuccessTitle {
            get {
                return ResourceManager.GetString("SuccessTitle", resourceCulture);
            }
        }
        
        internal static string Swift_Code {
            get {
                return ResourceManager.GetString("Swift_Code", resourceCulture);
            }
        }
        
        internal static string TAN {
            get {
                return ResourceManager.GetString("TAN", resourceCulture);
            }
        }
        
        internal static string Tax_Category {
            get {
                return ResourceManager.GetString("Tax_Category", resourceCulture);
            }
        }
        
        internal static string TDS {
            get {
                return ResourceManager.GetString("TDS", resourceCulture);
            }
        }
        
        internal static string Transfer_Voucher {
            get {
                return ResourceManager.GetString("Transfer_Voucher", resourceCulture);
            }
        }
        
        internal static string TSC {
            get {
                return ResourceManager.GetString("TSC", resourceCulture);
            }
        }
        
        internal static string UnFinished {
            get {
                return ResourceManager.GetString("UnFinished", resourceCulture);
            }
        }
        
        internal static string UniqueProductName {
            get {
                return ResourceManager.GetString("UniqueProductName", resourceCulture);
            }
        }
        
        internal static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        internal static string UpdatedTitle {
            get {
                return ResourceManager.GetString("UpdatedTitle", resourceCulture);
            }
        }
        
        internal static string User_Name {
            get {
                return ResourceManager.GetString("User_Name", resourceCulture);
            }
        }
        
        internal static string UsernameExists {
            get {
                return ResourceManager.GetString("UsernameExists", resourceCulture);
            }
        }
        
        internal static string UserRegisterForm {
            get {
                return ResourceManager.GetString("UserRegisterForm", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidCIN {
            get {
                return ResourceManager.GetString("Validation_InvalidCIN", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidEmail {
            get {
                return ResourceManager.GetString("Validation_InvalidEmail", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidGST {
            get {
                return ResourceManager.GetString("Validation_InvalidGST", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidPAN {
            get {
                return ResourceManager.GetString("Validation_InvalidPAN", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidPassword {
            get {
                return ResourceManager.GetString("Validation_InvalidPassword", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidPhone {
            get {
                return ResourceManager.GetString("Validation_InvalidPhone", resourceCulture);
            }
        }
        
        internal static string Validation_InvalidUsername {
            get {
                return ResourceManager.GetString("Validation_InvalidUsername", resourceCulture);
            }
        }
        
        internal static string Validation_MandatoryFields {
            get {
                return ResourceManager.GetString("Validation_MandatoryFields", resourceCulture);
            }
        }
        
        internal static string Validation_PasswordMismatch {
            get {
                return ResourceManager.GetString("Validation_PasswordMismatch", resourceCulture);
            }
        }
        
        internal static string Validation_Title {
            get {
                return ResourceManager.GetString("Validation_Title", resourceCulture);
            }
        }
        
        internal static string Validation_UniqueName {
            get {
                return ResourceManager.GetString("Validation_UniqueName", resourceCulture);
            }
        }
        
        internal static string Welcome_To_Gold_SMITH {
            get {
                return ResourceManager.GetString("Welcome_To_Gold_SMITH", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
