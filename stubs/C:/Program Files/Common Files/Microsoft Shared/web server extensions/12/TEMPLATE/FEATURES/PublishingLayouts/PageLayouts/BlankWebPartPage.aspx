<%-- Stands in for SharePoint's blank web part page layout: a blank placeholder. --%>
