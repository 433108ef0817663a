<%@ Page Language="C#" Inherits="PaymentGateway_BackofficeResult" ValidateRequest="false" %>
<html><body><form runat="server"><textarea id="lblTransactionStatus" runat="server"></textarea></form></body></html>
