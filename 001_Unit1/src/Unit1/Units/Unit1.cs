/*
 * Unit initialization for Unit1. The static constructor forces the class constructors of every
 * unit the form relies on: the runtime System unit, the VCL units, and the Id units for messages,
 * TCP, SMTP, attachments and e-mail addresses. It then calls the empty g method. TForm1's static
 * constructor triggers this, so these units are ready before the form is used.
 */
namespace Unit1.Units
{
    public partial class Unit1
    {
        static Unit1()
        {
            // The runtime runs each class constructor at most once. Units reached twice, such as
            // System here and again through Windows, cost nothing extra, and the listed order
            // fixes which units initialize first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // The Id units below back the IdSMTP, IdMessage, attachment and address types that
            // Button1Click uses.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdMessage.Units.IdMessage).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent.Units.IdBaseComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdComponent.Units.IdComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection.Units.IdTCPConnection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient.Units.IdTCPClient).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdExplicitTLSClientServerBase.Units.IdExplicitTLSClientServerBase).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdMessageClient.Units.IdMessageClient).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdSMTPBase.Units.IdSMTPBase).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdSMTP.Units.IdSMTP).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdAttachmentFile.Units.IdAttachmentFile).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdEMailAddress.Units.IdEMailAddress).TypeHandle);
            // g has an empty body, so this call adds no work after the dependencies are
            // initialized.
            g();
        }

        public static void g()
        {
        }
        private static class Consts
        {
            private static TForm1 TForm1;
        }
    }
}
