<?xml version="1.0" encoding="utf-8"?>
<!-- Writes one table line per pin of the LED driver's LedPins property. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:c="http://galmevan.com/ns/beekit/codebase">
  <xsl:output method="text"/>
  <xsl:template match="/">
    <xsl:text>&#10;</xsl:text>
    <xsl:for-each select="//c:complexProperty[@name='LedPins']/c:pin">
      <xsl:value-of select="concat('  { ', @port, ', ', @bit, ' },&#10;')"/>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
