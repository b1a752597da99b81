<%@ Control Language="C#" Inherits="Welririx.Misc.SexOffenderDMContact" %>
<wx:SubProcessBox id="spbSexOffenderContact" runat="server" />
