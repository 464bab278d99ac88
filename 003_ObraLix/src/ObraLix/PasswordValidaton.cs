/*
 * Pairs a password element with a confirmation text. The constructor replaces the element's
 * validator, and setting ConfirmationPass re-runs that validator, so a mismatch error appears or
 * clears at once.
 */
using EvmeLix;
using System;
using System.Linq;

namespace ObraLix
{
    public class PasswordValidaton : NotificationBase
    {
        public string ConfirmationPass
        {
            get 
            { 
                return this.m_ConfirmationPass; 
            }
            set
            {
                this.m_ConfirmationPass = value;
                this.OnPropertyChanged("ConfirmationPass");
                this.passElement.RefreshValidation();
            }
        }

        private string m_ConfirmationPass;
        private ConfigElement<string> passElement;

        public PasswordValidaton(ConfigElement<string> pass)
        {
            this.passElement = pass;
            // The PasswordValidator getter builds a new validator on each access; it is read only
            // once, here.
            this.passElement.ValidValue = this.PasswordValidator;
        }

        private IValidator<String> PasswordValidator
        {
            get
            {
                // A password containing "*" passes at this point. Otherwise it must equal
                // ConfirmationPass, and then be digits only and four to seven characters long. So
                // "12345" with a matching confirmation passes, while "123" fails.
                return new FuncValidator<String>(
                    (pass) => 
                    {
                        // Jeżeli ma gwiazdkę
                        if (pass != null && pass.Contains("*"))
                        {
                            // Warunek sprawdzony w walidatorze wyżej
                            return "";
                        }
                        // else jeżeli zła wartośc confirmacji
                        else if (pass != this.ConfirmationPass)
                        {
                            return DORRENIX.Properties.Resources.HasłoIPotwierdzenieHasłaNiezgodne;
                        }
                        else
                        {
                            return new OnlyDigitsValidator().And(
                                new MaxLengthValidator(7).And( // Wykluczamy gwiazdkę
                                    new MinLengthValidator(4)
                                )
                            ).Validate(pass);
                        }
                    }
                  );
            }
        }

    }
}
