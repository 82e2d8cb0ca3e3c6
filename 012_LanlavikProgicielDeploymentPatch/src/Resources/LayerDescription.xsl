<?xml version="1.0" encoding="utf-8"?>
<!-- Shows a layer manifest (LayerDescription.xml) in a browser: the layer, then one row per applied patch. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/LayerDescription">
    <html>
      <body>
        <h2><xsl:value-of select="@Application"/> <xsl:text> </xsl:text> <xsl:value-of select="@Version"/> (<xsl:value-of select="@Layer"/>), revision <xsl:value-of select="@Revision"/></h2>
        <table border="1">
          <tr><th>Revision</th><th>MinRevision</th><th>ApplicationDate</th><th>Description</th></tr>
          <xsl:for-each select="Patches/Patch">
            <tr>
              <td><xsl:value-of select="@Revision"/></td>
              <td><xsl:value-of select="@MinRevision"/></td>
              <td><xsl:value-of select="@ApplicationDate"/></td>
              <td><xsl:value-of select="Description"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
