<%@ Control Language="C#" Inherits="Welririx.Misc.BusinessLicenseDMContact" %>
<wx:Grid id="grdDMBusinessLicenseContact" runat="server">
	<wx:GridColumn id="BUSADDR" runat="server" />
	<wx:GridColumn id="BUSHOURS" runat="server" />
	<wx:GridColumn id="BUSID" runat="server" />
	<wx:GridColumn id="BUSLICNO" runat="server" />
	<wx:GridColumn id="BUSNAME" runat="server" />
	<wx:GridColumn id="BUSSTATUS" runat="server" />
	<wx:GridColumn id="CALLAHEADREQD" runat="server" />
	<wx:GridColumn id="CONTACTNAME" runat="server" />
	<wx:GridColumn id="DISTRICT" runat="server" />
	<wx:GridColumn id="PHONENO" runat="server" />
</wx:Grid>
