<?xml version="1.0" encoding="utf-8"?>
<!-- Informacja roczna dla osoby ubezpieczonej: each part (I, II, ...) as a table of its fields. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:i="http://www.dramero.pl/2013/IMIR">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/i:IMIR">
    <html>
      <head><title>Informacja roczna dla osoby ubezpieczonej</title></head>
      <body>
        <h1>Informacja roczna dla osoby ubezpieczonej</h1>
        <xsl:apply-templates select="i:InformacjaRoczna/*"/>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="*">
    <h2>Część <xsl:value-of select="local-name()"/></h2>
    <table border="1">
      <xsl:for-each select=".//*[not(*)]">
        <tr>
          <td><xsl:for-each select="ancestor-or-self::*[count(ancestor::*) &gt; 2]"><xsl:value-of select="local-name()"/><xsl:if test="position() != last()">.</xsl:if></xsl:for-each></td>
          <td><xsl:value-of select="."/></td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
