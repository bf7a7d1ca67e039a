using System;
using System.Collections.Generic;
using System.Linq;
using Velteno.Utils;

namespace Velteno.Models
{
    /// <summary>
    /// Holds one ActivationCodeField per onboarding input, chosen for a single screen mode when the
    /// form is built. All properties have public setters, so values can be replaced after
    /// construction.
    /// </summary>
    public class ActivationCodeForm
    {
        #region variables
        /// <summary>
        /// Background of the form. It is looked up like every other field, by its field name and
        /// the screen mode.
        /// </summary>
        public ActivationCodeField Background { get; set; }
        /// <summary>
        /// Title of the form
        /// </summary>
        public ActivationCodeField FormTitle { get; set; }
        /// <summary>
        /// First name of the person filling out the form
        /// </summary>
        public ActivationCodeField FirstName { get; set; }
        /// <summary>
        /// Middle name of the person filling out the form 
        /// </summary>
        public ActivationCodeField MiddleName { get; set; }
        /// <summary>
        /// Last name of the person filling out the form
        /// </summary>
        public ActivationCodeField LastName { get; set; }
        /// <summary>
        /// Title (Mr., Dr.) of the person filling out the form
        /// </summary>
        public ActivationCodeField Title { get; set; }
        /// <summary>
        /// Suffix of the person filling out the form (Jr., Sr.)
        /// </summary>
        public ActivationCodeField Suffix { get; set; }
        /// <summary>
        /// Gender of the person filling out the form
        /// </summary>
        public ActivationCodeField Gender { get; set; }
        /// <summary>
        /// Date of birth of the person filling out the form
        /// </summary>
        public ActivationCodeField DateOfBirth { get; set; }
        /// <summary>
        /// First line of address of the person filling out the form
        /// </summary>
        public ActivationCodeField Street1 { get; set; }
        /// <summary>
        /// Second line of address of the person filing out the form
        /// </summary>
        public ActivationCodeField Street2 { get; set; }
        /// <summary>
        /// City of the person filling out the form
        /// </summary>
        public ActivationCodeField City { get; set; }
        /// <summary>
        /// Postal code of the perosn filling out the form
        /// </summary>
        public ActivationCodeField PostalCode { get; set; }
        /// <summary>
        /// State of the person filling out the form
        /// </summary>
        public ActivationCodeField State { get; set; }
        /// <summary>
        /// Workplace of the person filling out the form
        /// </summary>
        public ActivationCodeField WorkCompany { get; set; }
        /// <summary>
        /// First line of workplace address of the person filling out the form
        /// </summary>
        public ActivationCodeField WorkStreet1 { get; set; }
        /// <summary>
        /// Second line of workplace address of the person filling out the form
        /// </summary>
        public ActivationCodeField WorkStreet2 { get; set; }
        /// <summary>
        /// City of workplace address of the person filling out the form 
        /// </summary>
        public ActivationCodeField WorkCity { get; set; }
        /// <summary>
        /// Postal code of workplace address of the person filling out the form
        /// </summary>
        public ActivationCodeField WorkPostalCode { get; set; }
        /// <summary>
        /// State of workplace address of the person filling out the form
        /// </summary>
        public ActivationCodeField WorkState { get; set; }
        /// <summary>
        /// E-mail of the person filling out the form
        /// </summary>
        public ActivationCodeField Email { get; set; }
        /// <summary>
        /// Mobile number of the person filling out the form
        /// </summary>
        public ActivationCodeField MobileNumber { get; set; }
        /// <summary>
        /// Relationship of the patient
        /// </summary>
        public ActivationCodeField Relationship { get; set; }
        /// <summary>
        /// Social security number of the person filling out the form
        /// </summary>
        public ActivationCodeField SocialSecurityNumber { get; set; }
        /// <summary>
        /// Title of the insurance section of the form
        /// </summary>
        public ActivationCodeField InsuranceSection { get; set; }
        /// <summary>
        /// Holds wether the person filling out the form is uninsured or not
        /// </summary>
        public ActivationCodeField Uninsured { get; set; }
        /// <summary>
        /// Insurance company of the person filling out the form
        /// </summary>
        public ActivationCodeField InsuranceCompany { get; set; }
        /// <summary>
        /// Insurance plan id of the person filling out the form
        /// </summary>
        public ActivationCodeField InsurancePlanId { get; set; }
        /// <summary>
        /// Group id number of the insurance plan of the person filling out the form
        /// </summary>
        public ActivationCodeField GroupNumber { get; set; }
        /// <summary>
        /// Native language of the person filling out the form
        /// </summary>
        public ActivationCodeField NativeLanguage { get; set; }
        /// <summary>
        /// Has consent to login on behalf of the patient which is below the age of 18
        /// </summary>
        public ActivationCodeField LoginOnBehalf { get; set; }
        /// <summary>
        /// Username of the insurance portal for the insurance company of the person filling out the form
        /// </summary>
        public ActivationCodeField InsurancePortalUsername { get; set; }
        /// <summary>
        /// Password of the insurance portal for the insurance company of the person filling out the form
        /// </summary>
        public ActivationCodeField InsurancePortalPassword { get; set; }
        /// <summary>
        /// URL of the insurance portal for the insurance company of the person filling out the form
        /// </summary>
        public ActivationCodeField InsurancePortalUrl { get; set; }
        /// <summary>
        /// Username of the login for the velteno app
        /// </summary>        
        public ActivationCodeField UserName { get; set; }
        /// <summary>
        /// Password of the login for the velteno app
        /// </summary>        
        public ActivationCodeField Password { get; set; }
        /// <summary>
        /// Confirm password of the person filling out the form
        /// </summary>
        public ActivationCodeField ConfirmPassword { get; set; }
        /// <summary>
        /// Terms and conditions for the usage of the Velteno App by the person filling out the form
        /// </summary>
        public ActivationCodeField TermsAndConditions { get; set; }
        /// <summary>
        /// Submit button of the form
        /// </summary>        
        public ActivationCodeField Submit { get; set; }
        #endregion variables
        #region constructors
        /// <summary>
        /// The only public way to build a form is through the list-and-mode constructor, so every
        /// property goes through the same lookup.
        /// </summary>
        private ActivationCodeForm() { }

        /// <summary>
        /// Picks, for each form property, the server-supplied definition whose field name matches
        /// and that is listed for the given screen mode. A field with no such definition gets an
        /// empty ActivationCodeField. The list is only read, never changed, and its entries are
        /// stored by reference, not copied.
        /// </summary>
        public ActivationCodeForm(List<ActivationCodeField> fields, string mode)
        {
            // Any exception thrown inside this block is caught and discarded, so the constructor
            // never throws. Properties assigned before the failing lookup keep their values and
            // every later one stays null. Callers can therefore see null properties as well as
            // empty definitions.
            try
            {
                // A null list is treated as empty. Every lookup below then falls back to its own
                // empty definition instead of throwing, so no property is left null.
                if (fields == null)
                {
                    fields = new List<ActivationCodeField>();
                }
                // A definition is used only if it and its formField and screens are non-null, its
                // fieldName equals the constant, and its screens contain the given mode. First
                // takes the earliest match in list order, so duplicates later in the list are
                // ignored. With no match, DefaultIfEmpty supplies a fresh empty
                // ActivationCodeField, so a property never shares an instance with another
                // property. The default is built for every lookup, even when a match exists.
                Background = (from f in fields
                              where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Background) && f.screens.Contains(mode)
                              select f).DefaultIfEmpty(new ActivationCodeField()).First();
                // Each lookup calls fieldName.Equals directly. A definition whose formField is set
                // but whose fieldName is null throws here or in any later lookup it reaches, and
                // that ends the whole sequence. The assignment order, not the declaration order,
                // decides which properties are left null, so reordering these statements changes
                // that outcome.
                FormTitle = (from f in fields
                             where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.FormTitle) && f.screens.Contains(mode)
                             select f).DefaultIfEmpty(new ActivationCodeField()).First();
                // The lookups run in a different order from the property declarations. Keep new
                // fields consistent with the exception behaviour described at the top of this
                // block.
                Title = (from f in fields
                         where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Title) && f.screens.Contains(mode)
                         select f).DefaultIfEmpty(new ActivationCodeField()).First();
                FirstName = (from f in fields
                             where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.FirstName) && f.screens.Contains(mode)
                             select f).DefaultIfEmpty(new ActivationCodeField()).First();
                MiddleName = (from f in fields
                              where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.MiddleName) && f.screens.Contains(mode)
                              select f).DefaultIfEmpty(new ActivationCodeField()).First();
                LastName = (from f in fields
                            where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.LastName) && f.screens.Contains(mode)
                            select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Gender = (from f in fields
                          where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Gender) && f.screens.Contains(mode)
                          select f).DefaultIfEmpty(new ActivationCodeField()).First();
                DateOfBirth = (from f in fields
                               where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.DateOfBirth) && f.screens.Contains(mode)
                               select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Street1 = (from f in fields
                           where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Street1) && f.screens.Contains(mode)
                           select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Street2 = (from f in fields
                           where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Street2) && f.screens.Contains(mode)
                           select f).DefaultIfEmpty(new ActivationCodeField()).First();
                City = (from f in fields
                        where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.City) && f.screens.Contains(mode)
                        select f).DefaultIfEmpty(new ActivationCodeField()).First();
                PostalCode = (from f in fields
                              where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.PostalCode) && f.screens.Contains(mode)
                              select f).DefaultIfEmpty(new ActivationCodeField()).First();
                State = (from f in fields
                         where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.State) && f.screens.Contains(mode)
                         select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Email = (from f in fields
                         where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Email) && f.screens.Contains(mode)
                         select f).DefaultIfEmpty(new ActivationCodeField()).First();
                MobileNumber = (from f in fields
                                where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.MobileNumber) && f.screens.Contains(mode)
                                select f).DefaultIfEmpty(new ActivationCodeField()).First();
                // Social security number, login password and insurance portal credentials pass
                // through the same generic lookup as every other field. Nothing here treats them
                // differently.
                SocialSecurityNumber = (from f in fields
                                        where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.SocialSecurityNumber) && f.screens.Contains(mode)
                                        select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Uninsured = (from f in fields
                             where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Uninsured) && f.screens.Contains(mode)
                             select f).DefaultIfEmpty(new ActivationCodeField()).First();
                InsuranceCompany = (from f in fields
                                    where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.InsuranceCompany) && f.screens.Contains(mode)
                                    select f).DefaultIfEmpty(new ActivationCodeField()).First();
                InsurancePlanId = (from f in fields
                                   where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.InsurancePlanId) && f.screens.Contains(mode)
                                   select f).DefaultIfEmpty(new ActivationCodeField()).First();
                GroupNumber = (from f in fields
                               where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.GroupNumber) && f.screens.Contains(mode)
                               select f).DefaultIfEmpty(new ActivationCodeField()).First();
                UserName = (from f in fields
                            where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.UserName) && f.screens.Contains(mode)
                            select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Password = (from f in fields
                            where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Password) && f.screens.Contains(mode)
                            select f).DefaultIfEmpty(new ActivationCodeField()).First();
                ConfirmPassword = (from f in fields
                                   where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.ConfirmPassword) && f.screens.Contains(mode)
                                   select f).DefaultIfEmpty(new ActivationCodeField()).First();
                TermsAndConditions = (from f in fields
                                      where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.TermsAndConditions) && f.screens.Contains(mode)
                                      select f).DefaultIfEmpty(new ActivationCodeField()).First();
                Submit = (from f in fields
                          where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Submit) && f.screens.Contains(mode)
                          select f).DefaultIfEmpty(new ActivationCodeField()).First();
                // Relationship, WorkCompany and NativeLanguage come after the submit field in this
                // sequence, so an exception earlier on leaves them null.
                Relationship = (from f in fields
                                where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Relationship) && f.screens.Contains(mode)
                                select f).DefaultIfEmpty(new ActivationCodeField()).First();
                WorkCompany = (from f in fields
                               where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.WorkCompany) && f.screens.Contains(mode)
                               select f).DefaultIfEmpty(new ActivationCodeField()).First();
                NativeLanguage = (from f in fields
                                  where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.NativeLanguage) && f.screens.Contains(mode)
                                  select f).DefaultIfEmpty(new ActivationCodeField()).First();

                // Suffix and InsuranceSection are matched by the same rule. A definition missing
                // for this mode yields an empty instance, not null.
                Suffix = (from f in fields
                          where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.Suffix) && f.screens.Contains(mode)
                          select f).DefaultIfEmpty(new ActivationCodeField()).First();

                InsuranceSection = (from f in fields
                                    where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.InsuranceSection) && f.screens.Contains(mode)
                                    select f).DefaultIfEmpty(new ActivationCodeField()).First();

                // LoginOnBehalf and the insurance portal fields are among the last lookups, so an
                // exception in any earlier lookup leaves them null.
                LoginOnBehalf = (from f in fields
                                 where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.LoginOnBehalf) && f.screens.Contains(mode)
                                 select f).DefaultIfEmpty(new ActivationCodeField()).First();
                InsurancePortalUsername = (from f in fields
                                           where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.InsurancePortalUsername) && f.screens.Contains(mode)
                                           select f).DefaultIfEmpty(new ActivationCodeField()).First();

                InsurancePortalPassword = (from f in fields
                                           where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.InsurancePortalPassword) && f.screens.Contains(mode)
                                           select f).DefaultIfEmpty(new ActivationCodeField()).First();
                InsurancePortalUrl = (from f in fields
                                      where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.InsurancePortalUrl) && f.screens.Contains(mode)
                                      select f).DefaultIfEmpty(new ActivationCodeField()).First();
                // The work address fields are assigned last. They are the first to stay null when
                // any earlier lookup throws.
                WorkStreet1 = (from f in fields
                               where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.WorkStreet1) && f.screens.Contains(mode)
                               select f).DefaultIfEmpty(new ActivationCodeField()).First();
                WorkStreet2 = (from f in fields
                               where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.WorkStreet2) && f.screens.Contains(mode)
                               select f).DefaultIfEmpty(new ActivationCodeField()).First();
                WorkCity = (from f in fields
                            where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.WorkCity) && f.screens.Contains(mode)
                            select f).DefaultIfEmpty(new ActivationCodeField()).First();
                WorkPostalCode = (from f in fields
                                  where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.WorkPostalCode) && f.screens.Contains(mode)
                                  select f).DefaultIfEmpty(new ActivationCodeField()).First();
                WorkState = (from f in fields
                             where f != null && f.formField != null && f.screens != null && f.formField.fieldName.Equals(OnBoardingFields.WorkState) && f.screens.Contains(mode)
                             select f).DefaultIfEmpty(new ActivationCodeField()).First();
            }
            catch (Exception) { }
        }




        #endregion constructors
    }
}
