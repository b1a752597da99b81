<%@ Control Language="C#" Inherits="Welririx.Misc.DogLicenseDMAddr" %>
<wx:Grid id="grdDMDogLicenseAddr" runat="server">
	<wx:GridColumn id="LICENSENO" runat="server" />
	<wx:GridColumn id="ISSUEDDATE" runat="server" />
	<wx:GridColumn id="DOGNAME" runat="server" />
	<wx:GridColumn id="DOGSEX" runat="server" />
	<wx:GridColumn id="PRIMARYBREED" runat="server" />
	<wx:GridColumn id="SECONDARYBREED" runat="server" />
	<wx:GridColumn id="PRIMARYCOLOR" runat="server" />
	<wx:GridColumn id="SECONDARYCOLOR" runat="server" />
	<wx:GridColumn id="DOGDOB" runat="server" />
	<wx:GridColumn id="LASTRABIESVACC" runat="server" />
	<wx:GridColumn id="ALTERED" runat="server" />
</wx:Grid>
